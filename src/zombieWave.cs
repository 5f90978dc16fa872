using UnityEngine;

/// <summary>
/// The wave timer: it runs from the level's start and counts waveLength seconds down while the game
/// is running; then it stops and ends the wave. Uiscript's Next sets startTimer for the next wave.
/// </summary>
public class zombieWave : MonoBehaviour {
	public static bool startTimer;
	public float waveLength;
	float timeLeft;

	void Start () {
		startTimer = true;
		timeLeft = waveLength;
	}

	void Update () {
		if (startTimer && globalVar.pGamestate == globalVar.gamestate.running) {
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0) {
				startTimer = false;
				timeLeft = waveLength;
				globalVar.pGamestate = globalVar.gamestate.wave;
			}
		}
	}
}
