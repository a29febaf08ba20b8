/*
 * Shows a level's saved stars, using the same key format as GameStar. It lights the first N
 * images, where N is the number of saved flags, so if stars 0 and 2 were collected, the first two
 * light up. The images are refreshed each time the button is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsOnLevelButton : MonoBehaviour
{
	const string GAME_STAR = "GAME_STAR";

	[SerializeField] Sprite _spriteOn;
	[SerializeField] Sprite _spriteOff;
	[SerializeField] Image[] _stars;
	[SerializeField] int _levelNumber;

	void OnEnable ()
	{
		int counter = 0;

		for(int i = 0; i < _stars.Length; i ++)
		{
			if(PlayerPrefsX.GetBool(GAME_STAR + _levelNumber + "_" + i))
			{
				counter ++;
			}
		}

		for (int i = 0; i < _stars.Length; i ++)
		{
			if(i < counter)
			{
				_stars[i].sprite = _spriteOn;
			}
			else
			{
				_stars[i].sprite = _spriteOff;
			}
		}
	}

	void Start ()
	{

	}

	void Update ()
	{

	}
}
