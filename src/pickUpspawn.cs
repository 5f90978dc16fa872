using UnityEngine;

public class pickUpspawn : MonoBehaviour {
	
	bool isquiting;
	GameObject enemy;
	public GameObject[] pickups;
	// Use this for initialization
	void Start () {
		enemy=GameObject.FindGameObjectWithTag("zombie");
	}
	
	/// <summary>
	/// OnDisable also runs while the app shuts down or a level loads; this flag and
	/// Application.isLoadingLevel stop pickups and money being created then.
	/// </summary>
	void OnApplicationQuit(){
		isquiting=true;
	}
	void OnDisable () {
		if(!isquiting&&!Application.isLoadingLevel){
			int r=Random.Range(0,pickups.Length);
			// Each disable drops one random pickup slightly above the enemy, destroyed after 5
			// seconds, adds 100 money and counts the kill.
			GameObject temp=(GameObject)Instantiate(pickups[r],new Vector3(transform.position.x,transform.position.y+0.5f,transform.position.z),Quaternion.identity);
			enemy.BroadcastMessage("enemyKilled");
		
				Destroy(temp,5);
		globalVar.money+=100;
		globalVar.zombiekills++;
			
			}
		}
	
	
	}
