/*
 * Static state shared across the game: the current throw's score, the coins, ragdoll number and
 * level number saved as IntPrefs, the active LevelSettings, and collect events. Init rebuilds the
 * prefs wrappers and resets Score, so it must run before anything reads them.
 */
using UnityEngine;

public class GameModel
{
	public static IntPrefs RagdollNumber;
	public static int 			Score;
	
	public static LevelSettings level;
	public static IntPrefs LevelNumber = null;
	public static IntPrefs Coins;

	public static event EventHandler OnCollectStar;
	public static event EventHandler OnCollectCoin;
	public static event EventHandler OnStartRagdollFall;

	public delegate void EventHandler();
	
	public static void Init()
	{
		Score = 0;
		Coins = new IntPrefs("Coins");
		RagdollNumber = new IntPrefs("RagdollNumber", 0);
		LevelNumber = new IntPrefs("LevelNumber", 0);
	}

	public static void InvokeOnCollectStar()
	{
		// Raising an event is skipped when no handler is subscribed, because invoking a null
		// delegate throws.
		if(OnCollectStar != null)
		{
			OnCollectStar();
		}
	}
	
	public static void InvokeOnCollectCoin()
	{
		if(OnCollectCoin != null)
		{
			OnCollectCoin();
		}
	}
}
