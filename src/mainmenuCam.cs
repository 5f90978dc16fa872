/*
 * Waits waittime seconds, then tilts the camera until its rotation quaternion's x goes negative,
 * switching to the actual clip and raising the static showUi flag that mainMenu polls.
 */
using UnityEngine;

public class mainmenuCam : MonoBehaviour {
	public float waittime,speed,maxDist=2f;
	public static bool showUi=false;
	public AudioClip startsound,actual;
	bool rotate,stoptime,move;
	float time,dist;
	void Start(){
	
		showUi=false;
		rotate=false;
		stoptime=false;
		move=true;
		audio.clip=startsound;
		audio.Play();
		}
	
	void Update() {
		
		if(!stoptime){
			time+=Time.deltaTime;
			if(time>waittime)
			{rotate=true;
				stoptime=true;
			}
		}
		if(rotate)
		{
			transform.Rotate(-speed*Time.deltaTime, 0, 0);
			
			if(transform.rotation.x<0)
			{
				audio.clip=actual;
				audio.Play();
				rotate=false;
				showUi=true;
				}
			}
		}
}
