/*
 * Turns toward the spawned enemy and shows its renderer only while one exists.
 */
using UnityEngine;

public class indicator : MonoBehaviour {
	void Update(){
		if(dieZombie.enemyspawned&&dieZombie.presentEnemey!=null){
			transform.LookAt(dieZombie.presentEnemey.transform);
				renderer.enabled=true;
			
			} 
		else{
			renderer.enabled=false;
			}
		
		}
}
