/*
 * Runs the main menu's four GUITexture screens (main buttons, modes, options, character select),
 * each gathered from a child object in Start. MouseClicked matches a left click by button name
 * within currentscreen, slides screens in and out with iTween through showScreen and hideScreen,
 * and records previousScreen and currentscreen so the back button can swap them. Each frame the
 * camera eases toward tempPos. The main buttons only appear once mainmenuCam raises showUi, and
 * resolutionIndependent sizes every texture to the screen once at start.
 */
using UnityEngine;

public class mainMenu : MonoBehaviour {
	/// <summary>
	/// Screen arrays are matched by reference in showScreen and hideScreen, so passing
	/// previousScreen or currentscreen picks the animation set of the array it holds.
	/// </summary>
	private GUITexture[] btns;
	public GameObject modesScreen,main,option,characterselect;
	public GUITexture back,loading,sound,subBg;
	private GUITexture[] modes,options,allscreens,_charSelect;
	/// <summary>
	/// currentscreen is the array MouseClicked tests clicks against; previousScreen is the one the
	/// back button restores.
	/// </summary>
	private GUITexture[] previousScreen,currentscreen;
	public float pageoffset;
	private GameObject cam;
	private mainmenuCam cameraobj;
	public Texture2D soundOn,soundOff;
	public Transform initialPos,character1pos,character2pos;
	private GameObject _camera;
	/// <summary>
	/// Target the main camera eases toward each frame; mode and character choices change it.
	/// </summary>
	private Transform tempPos;
	/// <summary>
	/// Intermediate results of buttoncalculations, read by resolutionIndependent right after each
	/// call.
	/// </summary>
	private float xval,xdashval,ydashval,zval;
	public AudioClip pageswipe;
	
	/// <summary>
	/// Scene index loaded by goplay: mode1 sets 3, mode2 sets 2.
	/// </summary>
	int level;
	/// <summary>
	/// Time of the last accepted CallLevelSelectionAd call; it starts at DateTime's default, so the
	/// first call passes.
	/// </summary>
	private System.DateTime defaultTime;
	/// <summary>
	/// Slide-in detail panels, captured when the character select screen is shown.
	/// </summary>
	private GameObject detail1,detail2;
	
	/// <summary>
	/// Static, so it keeps counting Start runs across scene reloads such as the home button's.
	/// </summary>
	static public int showedtimes = 0;
	/// <summary>
	/// Runs before Start: requests the menu popup ad and sets globalVar's game state to running.
	/// </summary>
	void Awake()
	{
		if( OBMENOAdsManager.Instance ) {
			OBMENOAdsManager.Instance.ShowPopupAd(GameState.MENU);
		}	
		
		globalVar.pGamestate=globalVar.gamestate.running;
		globalVar.selectedstats();
	}
	
	// Use this for initialization
	void Start () {
		if( OBMENOAdsManager.Instance ) {
			OBMENOAdsManager.Instance.ShowAd(GameState.MENU);
		}
		btns=main.transform.GetComponentsInChildren<GUITexture>();
		modes=modesScreen.transform.GetComponentsInChildren<GUITexture>();
		options=option.transform.GetComponentsInChildren<GUITexture>();
		allscreens=transform.GetComponentsInChildren<GUITexture>();	
		_charSelect=characterselect.transform.GetComponentsInChildren<GUITexture>();
				
		// Full-screen inset centred on the texture's position, e.g. 1280x720 gives
		// (-640,-360,1280,720).
		loading.pixelInset=new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
		loading.enabled=false;
			
		// Only the main buttons stay current; they slide in later, once mainmenuCam raises showUi.
		hideScreen(modes);
		hideScreen(options);
		hideScreen(_charSelect);
		currentscreen=btns;
		resolutionIndependent();
		
		_camera=GameObject.FindGameObjectWithTag("MainCamera");
		tempPos=initialPos;
		back.enabled=false;
			
		showedtimes++;
	}
	
	void OnEnable()
	{
		if( OBMENOAdsManager.Instance ) {
			OBMENOAdsManager.Instance.ShowAd(GameState.MENU);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The swipe sound plays on every press, whether or not a button was hit.
		if(Input.GetMouseButtonDown(0)){
			MouseClicked(Input.mousePosition,currentscreen);
			audio.PlayOneShot(pageswipe);
			}
		// showUi is reset after use so the main buttons slide in once per raise.
		if(mainmenuCam.showUi){
			showScreen(btns);
			mainmenuCam.showUi=false;
			}
		// Moves a 3*deltaTime share of the remaining distance each frame, about 5% at 60 fps, so
		// the camera slows as it nears the target.
		_camera.transform.position=Vector3.Lerp(_camera.transform.position,tempPos.position,3*Time.deltaTime);
		}
	
	void MouseClicked(Vector3 pos,GUITexture[] screen){
		// Every button whose rect holds the point is handled, and the loop keeps walking the
		// screen passed in even after currentscreen is reassigned below.
		foreach(GUITexture btn in screen){
			if(btn.GetScreenRect().Contains(pos)){
				if(btn.name.Equals("PLAY")){
					
					if( OBMENOAdsManager.Instance ) {
						OBMENOAdsManager.Instance.HidePopupAd();
						}
					showScreen(modes);
					hideScreen(btns);
					previousScreen=btns;
					currentscreen=modes;
				}else if(btn.name.Equals("home")){
					Application.LoadLevel(Application.loadedLevel);
					}else if(btn.name.Equals("SETTING")){
					showScreen(options);
					hideScreen(btns);
					previousScreen=btns;
					currentscreen=options;
				}else if(btn.name.Equals("MORE GAME")){
					if( OBMENOAdsManager.Instance ) {
						OBMENOAdsManager.Instance.ShowMoreGames();
					}
				}
				else if(btn.name.Equals("fb")){
					if( OBMENOAdsManager.Instance ) {
						OBMENOAdsManager.Instance.Share();
					}
				}
				else if(btn.name.Equals("ACHV")){
										continue;
									}
				else if(btn.name.Equals("LEADER")){
										continue;
									}
				else if(btn.name.Equals("mode1")){
					// Both modes open the same character select screen; they differ only in the
					// scene index kept for goplay.
					level=3;
					hideScreen(modes);
					showScreen(_charSelect);
					previousScreen=modes;
					currentscreen=_charSelect;
					// Camera starts on the first character, matching the details panel showScreen
					// slides in.
					tempPos=character1pos;
				}else if(btn.name.Equals("mode2")){
					level=2;
					hideScreen(modes);
					showScreen(_charSelect);
					previousScreen=modes;
					currentscreen=_charSelect;
					tempPos=character1pos;
				}else if(btn.name.Equals("SOUND ON")){
					
					soundFunction();
				}else if(btn.name.Equals("character1")){
					tempPos=character1pos;
					globalVar.playerselescted=1;
					// Positions are viewport units: x 0.3 puts the chosen details on screen, -1
					// parks the other off the left edge.
					iTween.MoveTo(detail1,iTween.Hash("x",0.3f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
					iTween.MoveTo(detail2,iTween.Hash("x",-1f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}else if(btn.name.Equals("character2")){
					tempPos=character2pos;
					globalVar.playerselescted=2;
					iTween.MoveTo(detail2,iTween.Hash("x",0.3f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
					iTween.MoveTo(detail1,iTween.Hash("x",-1f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}else if(btn.name.Equals("goplay")){
					loading.enabled=true;
					Application.LoadLevel(level);
					}
				}
			}
		
		// Tested after the screen's own buttons, whatever screen is current, while back shows.
		if (back.enabled && back.GetScreenRect().Contains(pos)){
				// The swap that follows makes the screen just left the new previousScreen: going
				// back from character select to modes leaves previousScreen holding the character
				// screen.
				showScreen(previousScreen);
				hideScreen(currentscreen);
			switchScreen();
			}
		}
	
	/// <summary>
	/// Slides a screen's textures off the viewport with iTween rather than disabling them; the
	/// branch is picked by which stored array was passed, and children not named in a branch stay
	/// put.
	/// </summary>
	void hideScreen(GUITexture[] _btns){
		foreach(GUITexture btn in _btns){
			if(_btns.Equals(btns)){
				btn.enabled=true;
				
				if(btn.gameObject.name=="PLAY"){
					// PLAY goes above the top, side bar and buy pro off the left, everything else
					// below the bottom.
					iTween.MoveTo(btn.gameObject,iTween.Hash("y",2.18,"time",1.2,"delay",0.2,"easetype","easeOutQuint"));
				}else if(btn.gameObject.name=="SIDE BAR"||btn.gameObject.name=="buy pro")
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",-1f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));	
				}else{
					iTween.MoveTo(btn.gameObject,iTween.Hash("y",-1.73f,"time",1.5,"delay",0.2,"easetype","easeOutQuint"));
				}
			}
			
			else if(_btns.Equals(modes))
			{
				// Only these named mode children move; any other child of modes keeps its place.
				if(btn.gameObject.name=="modebg")
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("y",-1,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name.Equals("mode1"))
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",-1f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name.Equals("mode2"))
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",1.5f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name.Equals("arcade"))
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",-1.5f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name.Equals("obj"))
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",2.0f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name.Equals("select"))
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("y",1.9f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name.Equals("box"))
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("y",1.9f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				
				
			}else if(_btns.Equals(options)){
				
				btn.enabled=true;
				
				if(btn.gameObject.name.Equals("option"))
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("y",1.9f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name.Equals("bar"))
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("y",1.9f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				// Every options child except the two headers slides off to the left.
				if(btn.gameObject.name!="bar" && btn.gameObject.name!="option")
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",-1f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				
			}
			else if(_btns.Equals(_charSelect)){
				iTween.MoveTo(btn.gameObject,iTween.Hash("x",-1f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
			}
		}
	
	
	void CallLevelSelectionAd(){
		// Calls within 2 seconds of the last accepted one return early; showScreen(modes)
		// schedules one call per child, so these collapse to one.
		if ( System.DateTime.Now.Subtract( defaultTime ).TotalSeconds < 2 ) return ;
		defaultTime = System.DateTime.Now ;
		Debug.Log("LevelSelection Called");
	}
	
	void ShowPopupAd(){
		
		if( OBMENOAdsManager.Instance ) {
			OBMENOAdsManager.Instance.ShowPopupAd();
		}
		
		// Clears any still pending ShowPopupAd invocations so one batch shows the ad once.
		CancelInvoke("ShowPopupAd");
	}
	
	/// <summary>
	/// Mirror of hideScreen with the same reference test: slides textures to on-screen viewport
	/// positions, hides the back button for the main screen and shows it for every other.
	/// </summary>
	void showScreen(GUITexture[] _btns){
		foreach(GUITexture btn in _btns ){
			if(_btns.Equals(btns)){
				btn.enabled=true;
				if(btn.gameObject.name=="buy pro"){
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",0.9f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				else if(btn.gameObject.name=="PLAY"){
					// The popup ad is requested half a second after the main screen starts sliding
					// in.
					Invoke("ShowPopupAd",0.5f);
					iTween.MoveTo(btn.gameObject,iTween.Hash("y",0.54f,"time",1.2,"delay",0.2,"easetype","easeOutQuint"));
				}
				else if(btn.gameObject.name=="SIDE BAR"){
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",0.32f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}else{
					iTween.MoveTo(btn.gameObject,iTween.Hash("y",0.42f,"time",1.5,"delay",0.2,"easetype","easeOutQuint"));
				}
				back.enabled=false;
			}else if(_btns.Equals(modes)){
				// This and the next two lines run once per child of modes, not once per call.
				Invoke("CallLevelSelectionAd",0.8f);
				back.enabled=true;
				tempPos=initialPos;
				if(btn.gameObject.name=="modebg")
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("y",0.5f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
									}
				if(btn.gameObject.name.Equals("mode1"))
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",0.66f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name.Equals("mode2"))
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",0.34f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name.Equals("arcade"))
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",0.66f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name.Equals("obj"))
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",0.34f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name.Equals("select"))
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("y",0.93f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name.Equals("box"))
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("y",0.5f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				
			}else if(_btns.Equals(options)){
				
				btn.enabled=true;
				back.enabled=true;
			
				if(btn.gameObject.name=="optionBG")
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",0.5f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name=="SOUND ON")
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",0.31f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name=="MORE GAME")
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",0.66f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name=="g+")
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",0.52f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name=="fb")
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",0.5f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name.Equals("option"))
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("y",0.93f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name.Equals("bar"))
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("y",0.5f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				
			}
			else if(_btns.Equals(_charSelect)){
				back.enabled=true;
				if(btn.gameObject.name=="goplay")
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",0.65f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name=="character1")
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",0.18f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name=="character2")
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",0.35f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name=="home")
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",0.78f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
				}
				if(btn.gameObject.name=="details1")
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",0.3f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
					// Captured only here, so character1 and character2 clicks rely on this screen
					// having been shown first.
					detail1=btn.gameObject;
				}
				if(btn.gameObject.name=="details2")
				{
					iTween.MoveTo(btn.gameObject,iTween.Hash("x",-1f,"time",0.8,"delay",0.2,"easetype","easeOutQuint"));
					detail2=btn.gameObject;
				}
			}
			}
		
		}
	
	/// <summary>
	/// Swaps the two references; back calls it after showing previousScreen so MouseClicked tests
	/// the restored screen next.
	/// </summary>
	void switchScreen(){
		GUITexture[] temp=previousScreen;
		
		previousScreen=currentscreen;
		currentscreen=temp;
		}
	
	/// <summary>
	/// Background-tagged textures fill the screen; every other one is rescaled from its current
	/// inset, so running this twice would scale twice.
	/// </summary>
	void resolutionIndependent(){
		foreach(GUITexture tex in allscreens){
			if(tex.gameObject.tag=="bg"){
				tex.pixelInset=new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
				}else{
					buttoncalculations(tex.pixelInset.width,tex.pixelInset.height,1280,480);
			// Net effect: width becomes Screen.width*w/1280 and height Screen.width*h/1280, e.g. a
			// 200x100 inset on a 1920-wide screen becomes 300x150, centred as (-150,-75,300,150);
			// the 480 cancels out.
			tex.pixelInset=new Rect(-Screen.width/ydashval/2,-Screen.width /zval/2,Screen.width/ydashval,Screen.width /zval);
				}
			}
		}
	
	void soundFunction(){
		// soundbool true means audio is paused; AudioListener.pause stops all game audio at once.
		if(globalVar.soundbool){
			sound.guiTexture.texture=soundOn;
			AudioListener.pause=false;
			globalVar.soundbool=false;
			}else{
				sound.guiTexture.texture=soundOff;
				AudioListener.pause=true;
				globalVar.soundbool=true;
				}
		}
	
	void xfun(float buttonwidth,float buttonheight){
		xval=buttonwidth/buttonheight;
		}
	
	void xdashfun(float buttonwidth,float pageres,float minscreen){
		xdashval=buttonwidth*minscreen/pageres; 
		
		}
	
	void ydashfun(float minscreen,float xdashval){
		ydashval=minscreen/xdashval;
		
		}
	
	void zfun()
	{
		zval=xval*ydashval;
	}
	
	/// <summary>
	/// Order matters: ydashfun uses xdashval, and zfun uses xval and ydashval. For w=200, h=100:
	/// xval 2, xdashval 75, ydashval 6.4, zval 12.8.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen){
		xfun(buttonwidth ,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
		}
	}
