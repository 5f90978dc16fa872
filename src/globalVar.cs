/*
 * Holds the game state and counters shared statically across scripts.
 */
using UnityEngine;

public class globalVar {

	public enum gamestate{charselection, pause, running, wave, upgrade, dead};
	

		public static bool attacking =false;
		public static bool soundbool= false;
		public static int zombiekills=0;
	

		public static int money;
		public static  int hostageSaved;
		public static float gameTime;

		public static  int playerselescted = 1;
		public static  int gunselected= 1;

		public static gamestate pGamestate;
	

	/// <summary>
	/// Maps the state to Time.timeScale: pause and wave freeze time, running restores it, and dead
	/// and upgrade leave it unchanged.
	/// </summary>
	public static void selectedstats(){
		switch(pGamestate)
		{
		case gamestate.dead:
			break;
		case gamestate.wave:
			Time.timeScale=0;
			break;
		case gamestate.pause:
			Time.timeScale = 0;
			break;
		case gamestate.running:
			Time.timeScale =1;
			break;
		case gamestate.upgrade:
		
			break;
		}
	}
	
	
	static bool fadein;
	static bool fadeout;
	public static  float FadeTime = 0f;

	
	/// <summary>
	/// Pulses the texture's alpha. FadeTime swings between about 1 and 3.9 at 10 units per second;
	/// with FadeMax 4 that gives alpha from 0.25 to 0.975. The static fields are shared, so every
	/// call advances one common pulse, and it stops when timeScale is 0.
	/// </summary>
	public static void fadeIn(GUITexture g, float FadeMax)
	{
		Color colorText = g.color;
		float alpha = Mathf.InverseLerp (0f, 1f, FadeTime / FadeMax);
		colorText.a = alpha;
		g.color = colorText;

		if (fadein) {
						FadeTime -= (Time.deltaTime) * 10f;
						if (FadeTime <= 1f) {
								fadein = false;
						}
				} else {
						FadeTime += (Time.deltaTime) * 10f;
						if (FadeTime >= 3.9f) {
								fadein = true;
						}
				}
		}


}
