// Stand-in for the ad service, which is not rebuilt here: each call writes one line saying what it
// would show.
using UnityEngine;

public enum GameState { MENU }

public class OBMENOAdsManager : MonoBehaviour
{
	public static OBMENOAdsManager Instance;

	void Awake ()
	{
		Instance = this;
	}

	public void ShowAd (GameState state) { Debug.Log ("ads: would show the " + state + " ad"); }
	public void ShowPopupAd (GameState state) { Debug.Log ("ads: would show the " + state + " popup ad"); }
	public void ShowPopupAd () { Debug.Log ("ads: would show a popup ad"); }
	public void HidePopupAd () { Debug.Log ("ads: would hide the popup ad"); }
	public void ShowMoreGames () { Debug.Log ("ads: would show more games"); }
	public void Share () { Debug.Log ("ads: would share"); }
}
