/*
 * Drives the in-game overlay. It tests mouse clicks against GUITexture screen rectangles and
 * writes the shared game state in globalVar. It then shows or hides the pause page, the
 * end-of-wave or death panel and the gun upgrade page to match that state. Start caches each
 * panel's children, records where the player and camera began, parks the buttons off-screen and
 * rescales them to the screen width. GUITexture positions are viewport coordinates, so an x of 2
 * or -2 lies outside the 0 to 1 view. Every click runs MouseClicked and then displayScreen, and
 * iTween slides buttons in and out.
 */
using UnityEngine;

public class Uiscript : MonoBehaviour
{

	public GUITexture pause;
	public GUITexture resume;
	public GUITexture retry;
	public GUITexture next;
	public GUITexture wavecomplete;
	public GUITexture home;
		public GUITexture upgrade;
	public Texture2D gameover;
	public Texture2D wavecomplte;
	public float pageoffset;

	private GUIText[] text;
	private GUITexture[] texture;
		public GUITexture upgradeBG;


	private Camera upgradecam;
	private GUITexture[] _upTexture;
	private GUITexture[] _pausePage;
	private GUITexture[] allbuttons;
	private GUIText[] _upText;
	public GameObject upgradePage;
	public GameObject pausePage;

	private GameObject player;
	private GameObject gamecam;
	/// <summary>
	/// Captured once in Start and written back when Next is clicked, so each wave starts from the
	/// same spot.
	/// </summary>
	private Vector3 playerPos;
	private Vector3 camPos;
	
	public GUITexture[] charTexture;
	
	public GameObject guns;
	public Transform[] gunPos;
	
	
	/// <summary>
	/// Selected gun. Arrow clicks keep it within 0 to gunPos.Length - 1. It picks the upgrade
	/// camera's target and the stats that _gunUpgrade writes.
	/// </summary>
	private int index;
	
	/// <summary>
	/// Intermediate results shared by the buttoncalculations helpers; they are only meaningful
	/// right after a call.
	/// </summary>
	private float xval;
	private float xdashval;
	private float ydashval;
	private float zval;

	private string damage;
	private string rate;
	


	void Start ()
	{


		
			globalVar.pGamestate = globalVar.gamestate.running;
Debug.Log("In Game scene");
		_upTexture = upgradePage.transform.GetComponentsInChildren< GUITexture >();
		_upText = upgradePage.transform.GetComponentsInChildren<GUIText>();
		// The upgrade camera stays off until showUpgrade turns it on.
		upgradecam = upgradePage.transform.GetComponentInChildren<Camera> ();
		upgradecam.enabled = false;
		_pausePage = pausePage.transform.GetComponentsInChildren< GUITexture > ();
		allbuttons = transform.GetComponentsInChildren<GUITexture> ();

// The inset is the size of the screen and shifted back by half of it, so it is centred on the
// texture's own position.
upgradeBG.guiTexture.pixelInset = new Rect(-Screen.width/2,-Screen.height/2,
		                                   Screen.width,Screen.height);

		
		player = GameObject.FindGameObjectWithTag ("Player");
		gamecam = GameObject.FindGameObjectWithTag ("MainCamera");
		playerPos = player.transform.position;
		camPos = gamecam.transform.position;

		Debug.Log ("player pos:" + playerPos);
		wavecomplete.guiTexture.enabled = false;
		// GetComponentsInChildren also returns components on wavecomplete itself, so texture
		// includes the panel image and hidecontent hides it too.
		text = wavecomplete.GetComponentsInChildren<GUIText>();
		texture = wavecomplete.GetComponentsInChildren<GUITexture>();
		
		hidecontent ();
		
		// Buttons start off-screen and are tweened in later by displayScreen or showUpgrade.
		resume.transform.position = new Vector3 (2f, 0.31f, 0f);
		retry.transform.position = new Vector3 (2f, 0.13f);
		next.transform.position  = new Vector2 (2f, 0.09f );
		home.transform.position  = new Vector3 (-2f, 0.13f);
		upgrade.transform.position = new Vector2 (-2f, 0.3f);

		
		// Must run only once, because it reads each inset's current size and a second call would
		// scale already-scaled sizes again.
		resolutionIndependent();


		
		// hideUpgrade also re-enables the pause button and sends next to x 2.5; hidepause moves
		// the pause page to x -1.
		hideUpgrade ();
		hidepause ();
		
	}

	void Update ()
	{
	
	
	
		if (Input.GetMouseButtonDown (0)) {
						MouseClicked (Input.mousePosition);
			// Runs after the click handler, so the layout reflects any state the click just set.
			displayScreen ();
			} 
	

		
				// Escape freezes time, but the pause page is only drawn by displayScreen on a
				// later click.
				if (Input.GetKeyDown (KeyCode.Escape)) {
			
						globalVar.pGamestate = globalVar.gamestate.pause;
			globalVar.selectedstats();
				}

		if (globalVar.pGamestate == globalVar.gamestate.upgrade) {

			
						// Moves 7 × deltaTime of the remaining distance each frame (about 0.12 at
						// 60 fps), so the camera eases toward the selected gun.
						upgradecam.transform.position = Vector3.Lerp (upgradecam.transform.position, gunPos [index].position, 7 * Time.deltaTime);
						_gunUpgrade ();
			
				}
		
		
	}
	
	
	
	void MouseClicked (Vector2 pos)
	{
		



		
				// The buttons are tested independently with no else, so a click inside overlapping
				// rectangles triggers each of them.
				if (pause.GetScreenRect().Contains (pos)) {
			
						globalVar.pGamestate = globalVar.gamestate.pause;
			globalVar.selectedstats();
				}


				// Pause page items are told apart by GameObject name: "Resume" restarts time and
				// "Home" loads scene 0.
				foreach (GUITexture g in _pausePage) {
						if (g.GetScreenRect().Contains (pos)) {
								if (g.name == "Resume") {
					
										globalVar.pGamestate = globalVar.gamestate.running;
					globalVar.selectedstats();
				} else if (g.name == "Home") {
					
										Application.LoadLevel (0);
								}
						}
				}

				if (retry.GetScreenRect().Contains (pos)) {
						Application.LoadLevel (Application.loadedLevel);
				}
		
				// Starts the next wave: it sets zombieWave.startTimer so dieZombie's spawn timer
				// counts again, restores the start positions and sets timeScale back to 1.
				if (next.GetScreenRect().Contains (pos)) {

			zombieWave.startTimer = true;
						globalVar.pGamestate = globalVar.gamestate.running;
Debug.Log("In Game scene");
						player.transform.position = playerPos;
						gamecam.transform.position = camPos;
			globalVar.selectedstats();
		
				}
		
				if (home.GetScreenRect().Contains (pos)) {
			 
			Application.LoadLevel(0);
			
				}

		// Entering upgrade leaves Time.timeScale as it is.
		if (upgrade.GetScreenRect().Contains (pos))
				globalVar.pGamestate = globalVar.gamestate.upgrade;

		
		if (globalVar.pGamestate == globalVar.gamestate.upgrade) { 
						foreach (GUITexture g in _upTexture) {
								// With three gun positions, index stays in 0 to 2; left at 0 and
								// right at 2 are ignored.
								if (g.GetScreenRect().Contains (pos) && g.gameObject.name.Equals ("left_arrow") && index > 0)
										index--;
			
						
								if (g.GetScreenRect().Contains (pos) && g.gameObject.name.Equals ("right_arrow") && index < gunPos.Length - 1)
										index++;
						}
				} else if (globalVar.pGamestate == globalVar.gamestate.charselection) {
						foreach (GUITexture g in charTexture) {
								if (g.GetScreenRect().Contains (pos)) {
										if (g.gameObject.name.Equals ("nextchar")) {

										} else if (g.gameObject.name.Equals ("gokill")) {
												// Play starts without calling selectedstats, so
												// timeScale is not changed here.
												globalVar.pGamestate = globalVar.gamestate.running;
										}
					
								}
						}
				
				}
		
			
	}




	/// <summary>
	/// Maps the current state to a layout; charselection has no branch and changes nothing.
	/// </summary>
	void displayScreen ()
	{
				if (globalVar.pGamestate == globalVar.gamestate.pause) {
						showpause ();
			upgradeBG.enabled = true;
				} else if (globalVar.pGamestate == globalVar.gamestate.dead) {

						wavecomplete.guiTexture.enabled = true;
						wavecomplete.texture = gameover;
						// Retry and home slide in to x 0.73 and 0.17 over 0.8 s after a 0.2 s
						// delay.
						iTween.MoveTo (retry.gameObject, iTween.Hash ("x", 0.73f, "time", 0.8, "delay", 0.2 , "easetype", "easeOutQuint"));
						iTween.MoveTo (home.gameObject, iTween.Hash ("x", 0.17f, "time", 0.8, "delay", 0.2, "easetype", "easeOutQuint"));
						showContents ();
			 pause.enabled = false;
				} else if (globalVar.pGamestate == globalVar.gamestate.running) {
						// Returning to play hides every overlay and hideUpgrade shows the pause
						// button again.
						wavecomplete.guiTexture.enabled = false;

			upgradeBG.enabled = false;
			
						resume.transform.position = new Vector3 (2f, 0.31f, 0f);
				
						hidepause ();
						hideUpgrade ();
						hidecontent ();
				} else if (globalVar.pGamestate == globalVar.gamestate.wave) {
						wavecomplete.guiTexture.enabled = true;
						// The same panel serves both outcomes, with only its texture swapped.
						wavecomplete.texture = wavecomplte;
						iTween.MoveTo (upgrade.gameObject, iTween.Hash ("x", 0.5f, "time", 0.8, "delay", 0.2, "easetype", "easeOutQuint"));
						showContents ();
			
				} else if (globalVar.pGamestate == globalVar.gamestate.upgrade) {
						showUpgrade ();
				} 
	}

	void hidecontent()
	{
		foreach(GUIText t in text)
		{
			t.enabled= false;
		}
		
		foreach(GUITexture t in texture)
		{
			t.enabled= false;
		}
		
		
	}
	
	 void showContents()
	{
		foreach(GUIText t in text)
		{
			t.enabled= true;

			if(t.name.Equals("kill"))
			{

			// For example, 12 kills reads "X 12".
			t.text = "X "+globalVar.zombiekills;
			}

			// The heading depends on state, so the death and wave branches of displayScreen share
			// this method.
			if(t.name.Equals("wavescomplete") && globalVar.pGamestate == globalVar.gamestate.dead)
			{
				t.text = "Mission Failed";
			}
			else if(t.name.Equals("wavescomplete") && globalVar.pGamestate != globalVar.gamestate.dead)
			{
				t.text = "Wave Complete";
			}


		}
		
		foreach(GUITexture t in texture)
		{
			t.enabled= true;
		}
		
		
	}
	


	void showUpgrade()
	{
		// Refreshes damage and rate first so the labels use the current index.
		_gunUpgrade ();

				foreach (GUITexture g in _upTexture) {
						g.enabled = true;
				}

				foreach (GUIText g in _upText) {
						g.enabled = true;

						if (g.gameObject.name == "Damage")
								g.text = "DAMAGE :" + damage;
						if (g.gameObject.name == "Rate")
								g.text = "RATE :" + rate;

				}

		upgradecam.enabled = true;

				iTween.MoveTo (next.gameObject, iTween.Hash ("x", 0.9f, "time", 0.8, "delay", 0.2, "easetype", "easeOutQuint"));
				iTween.MoveTo (upgrade.gameObject, iTween.Hash ("x", -2f, "time", 0.8, "delay", 0.2, "easetype", "easeOutQuint"));
		pause.enabled = false;
		// Hides the wave panel while the upgrade page is up.
		hidecontent ();
	}

	void hideUpgrade()
	{
				foreach (GUITexture g in _upTexture) {
						g.enabled = false;
				}
				foreach (GUIText g in _upText) {
						g.enabled = false;
				}
		upgradecam.enabled = false;
		iTween.MoveTo (next.gameObject, iTween.Hash ("x", 2.5f, "time", 0.8, "delay", 0.2, "easetype", "easeOutQuint"));
		

		pause.enabled = true;

	}

	void showpause()
	{
				foreach (GUITexture g in _pausePage) {
						// Only x changes, and 0.5 centres each item horizontally while keeping its
						// y.
						g.gameObject.transform.position = new Vector2 (0.5f, g.gameObject.transform.position.y);
			

								}
	
	}

	void hidepause()
	{
				foreach (GUITexture g in _pausePage) {
						g.gameObject.transform.position = new Vector2 (-1f, g.gameObject.transform.position.y);
			
	
		}
	}






	void _gunUpgrade()
	{
		// Only indexes 0 to 2 have stats; any other index leaves the previous strings in place.
		switch(index)
		{
		case 0:
			damage="50%";
			rate="14,000";
			break;
		case 1:
			damage="60%";
			rate="20,000";
			break;
		case 2:
			damage="90%";
			rate="50,000";
			break;
		}
	}





	
	
	void resolutionIndependent()
	{
		
		foreach (GUITexture t in allbuttons) {
						// Textures tagged "bg" fill the screen; all others keep their aspect and
						// are scaled by Screen.width / 1280.
						if (t.gameObject.tag != "bg") {
								// Example: a 200×100 inset on a 1920-pixel-wide screen gives
								// ydashval 6.4 and zval 12.8, so the new inset is 300×150 centred
								// on the button. The 480 cancels out. Width and height must be
								// nonzero.
								buttoncalculations (t.pixelInset.width, t.pixelInset.height, 1280f, 480);
								t.pixelInset = new Rect (-(Screen.width / ydashval) / 2, -(Screen.width / zval) / 2, 
		                         (Screen.width / ydashval), (Screen.width / zval));
						} else {
								t.pixelInset = new Rect(-Screen.width/2,-Screen.height/2,
		                                   Screen.width,Screen.height);
						}
				



		}
	}
	
	void xfun (float buttonwidth, float buttonheight)
	{
		xval = buttonwidth / buttonheight;
	}
	
	void xdashfun (float buttonwidth, float pageres, float minscreen)
	{
		xdashval = buttonwidth * minscreen / pageres;
	}
	
	void ydashfun (float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;
	}
	
	void zfun ()
	{
		zval = xval * ydashval;
	}

void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		// Order matters: ydashfun needs the xdashval from xdashfun, and zfun needs both xval and
		// ydashval.
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
	}
	


	
}
