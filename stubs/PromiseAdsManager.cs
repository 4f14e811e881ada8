// Stand-in for the ads service: no ad is shown; the state asked for is printed.
using UnityEngine;

public enum GameState { GAME_PLAY, LEVEL_COMPLETE, LEVEL_FAIL }

public class PromiseAdsManager
{
	public static PromiseAdsManager Instance = new PromiseAdsManager();
	public bool IsMoreGamesShowing;

	public void ShowAd (GameState state)
	{
		Debug.Log("ad asked for " + state + " (no ad shown)");
	}
}
