/*
 * Slides a door along its local x axis at 3 units per second while the player is inside the
 * trigger. distance tracks the offset, which runs from 0 down to past -1.5 when open and back to
 * just past 0 when closed.
 */
using UnityEngine;
public class doorScript : MonoBehaviour {
	public float distance;
	private float speed;
	private bool open;
	private bool closed;
	public GameObject door;
	private float intialpos;
	// Use this for initialization
	void Start () {
		closed = true;
		open = false;
		distance = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(open)
		{
			// Vector3.left × -3 points right, so opening moves the door along +x.
			door.transform.Translate (Vector3.left * -3 * Time.deltaTime, Space.Self);
			distance += -3 * Time.deltaTime;
			if(distance < -1.5f)
			{
				open=false;
			}
		}
		if(closed)
		{
			door.transform.Translate (Vector3.left * 3 * Time.deltaTime, Space.Self);
			distance += 3 * Time.deltaTime;
			if(distance > 0)
			{
				closed=false;
			}
		}
	
	}
	
	void OnTriggerEnter(Collider obj)
	{
		if(obj.gameObject.tag == "Player")
		{
			open = true;
			closed  = false;
		}
	}
	
	void OnTriggerExit(Collider obj)
	{
		if(obj.gameObject.tag == "Player")
		{
			closed= true;
			open = false;
		}
	}
	
}
