/*
 * Keeps game names from LoadXML that the player hasn't opened as an underscore-joined PlayerPrefs
 * list, picks this button's texture from how many there are, and marks them all seen on click.
 */
using UnityEngine;

public class moregamesBtn : MonoBehaviour {
	GameObject count;
	GUIText countext;
	GUITexture notification;
	void Start(){
		
		
		string tempname=PlayerPrefs.GetString("newgamename");
		
			// Underscores on both sides, so only a whole stored name counts as already seen.
			if(("_"+PlayerPrefs.GetString("oldgames")+"_").IndexOf("_"+LoadXML.newgamename+"_")<0
					&&("_"+tempname+"_").IndexOf("_"+LoadXML.newgamename+"_")<0){
				// Appends the name, adding one element to the split list below.
				PlayerPrefs.SetString("newgamename",tempname+"_"+LoadXML.newgamename);
				}else{
					Debug.Log("Unity no new game..");
					}
			tempname=PlayerPrefs.GetString("newgamename");
			string[] allnewgames=tempname.Split('_');
			Debug.Log("Unity all new games"+allnewgames.Length);
		
		count=GameObject.Find("countTxt");
		
		// Length counts elements after splitting, e.g. "newgms_a_b" gives 3 and texture m2; one
		// element means nothing pending.
		if(allnewgames.Length>1)
		{
			if(allnewgames.Length==2)
			{
				transform.guiTexture.texture=Resources.Load("m1") as Texture2D;
				
			}else if(allnewgames.Length==3)
				{
				transform.guiTexture.texture=Resources.Load("m2") as Texture2D;
				}
				else if(allnewgames.Length==4)
					{
					transform.guiTexture.texture=Resources.Load("m3") as Texture2D;
					}
					else if(allnewgames.Length==5)
						{
						transform.guiTexture.texture=Resources.Load("m4") as Texture2D;
						}else if (allnewgames.Length>=6){
							transform.guiTexture.texture=Resources.Load("m5") as Texture2D;
		}
		}
		else{
			
			transform.guiTexture.texture=Resources.Load("m") as Texture2D;
			}
		
		}
	
	void OnMouseDown(){
		
		// Moves the pending list onto oldgames, then resets newgamename to one underscore-free
		// token so the count drops to one.
		PlayerPrefs.SetString("oldgames",PlayerPrefs.GetString("oldgames")+"_"+PlayerPrefs.GetString("newgamename"));
			transform.guiTexture.texture=Resources.Load("m") as Texture2D;
		PlayerPrefs.SetString("newgamename","newgms");
		}
	}
