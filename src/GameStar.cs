/*
 * A collectible star. Its collected flag is saved per level and index under a key such as
 * "GAME_STAR2_0" for level 2, index 0. A star that was collected earlier destroys itself on load.
 */
using UnityEngine;

public class GameStar : MonoBehaviour
{
	const string GAME_STAR = "GAME_STAR";

	[SerializeField] int _index;

	void Start ()
	{
		if(PlayerPrefsX.GetBool(StarPrefsName, false))
		{
			Destroy(gameObject);
		}
	}

	void Update ()
	{

	}

	string StarPrefsName
	{
		get
		{
			return GAME_STAR + GameModel.LevelNumber.GetInt() + "_" + _index;
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			PlayerPrefsX.SetBool(StarPrefsName, true);
			
			GameModel.InvokeOnCollectStar();
			
			// Destroying the star makes its slot in LevelSettings compare as null, which is how it
			// gets counted as collected.
			Destroy(gameObject);
		}
	}
}
