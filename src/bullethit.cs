/*
 * Destroys a bullet when it enters a trigger tagged "wall", leaving a hit effect that lasts one
 * second.
 */
using UnityEngine;

public class bullethit : MonoBehaviour {
	public GameObject hiteffect;
	void OnTriggerEnter(Collider obj)
	{
		if(obj.gameObject.tag =="wall")
		{
			GameObject effect  = Instantiate(hiteffect,transform.position,transform.rotation) as GameObject;
			Destroy(effect,1);
			Destroy(gameObject);

		}
	}
}
