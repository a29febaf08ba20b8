/*
 * A pickup coin remembered per level in PlayerPrefsX, so a coin that has been collected never
 * respawns when its level loads again.
 */
using UnityEngine;

public class GameCoin : MonoBehaviour 
{
	const string GAME_COIN = "GAME_COIN";

	[SerializeField]
	int _index;
	
	/// <summary>
	/// For example, level 3 and index 2 give the key "GAME_COIN3_2"; indexes must be unique within
	/// a level.
	/// </summary>
	string CoinPrefsName
	{
		get{
			return GAME_COIN + GameModel.LevelNumber.GetInt() + "_" + _index;
		}
	}

	void Start () {

		if ( PlayerPrefsX.GetBool ( CoinPrefsName, false ) )
		{
			Destroy(gameObject);
		}
	}
	
	void Update () {
	
	}

	void OnTriggerEnter( Collider other )
	{
		// Only colliders tagged Player collect the coin; the flag is saved before the total is
		// raised.
		if (other.gameObject.tag == "Player")
		{
			PlayerPrefsX.SetBool ( CoinPrefsName, true );
			GameModel.InvokeOnCollectCoin();

			GameModel.Coins.SetInt( GameModel.Coins.GetInt() + 1);

			Destroy(gameObject);
		}
	}
}
