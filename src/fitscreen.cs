/*
 * Stretches this GUITexture's inset to the screen size, centred on its position.
 */
using UnityEngine;

public class fitscreen : MonoBehaviour {
	// Use this for initialization
	void Start () {

	


		guiTexture.pixelInset = new Rect(-Screen.width/2,-Screen.height/2,
		                                 Screen.width,Screen.height);


	}
}
