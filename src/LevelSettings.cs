/*
 * Holds a level's coin and star objects and its start point. The collected counts are the number
 * of array slots that now compare equal to null, since Unity treats a destroyed object as null.
 * For example, three stars with one destroyed give "1/3". Start registers this level as
 * GameModel.level again.
 */
using UnityEngine;

public class LevelSettings : MonoBehaviour
{
	[SerializeField] GameObject[] _coins;
	[SerializeField] GameObject[] _stars;
	[SerializeField] public Transform StartPos;

	void Start ()
	{
		GameModel.level = this;
	}

	public int CoinsAmountTotal
	{
		get
		{
			return _coins.Length;
		}
	}
	
	public int CoinsAmountCollected
	{
		get
		{
			int counter = 0;
			
			for(int i = 0; i < _coins.Length; i ++)
			{
				if(_coins[i] == null)
				{ 
					counter ++;
				}
			}
			
			return counter;
		}
	}

	public int StarsAmountTotal
	{
		get
		{
			return _stars.Length;
		}
	}
	
	public int StarsAmountCollected
	{
		get
		{
			int counter = 0;
			
			for(int i = 0; i < _stars.Length; i ++)
			{
				if(_stars[i] == null)
				{ 
					counter ++;
				}
			}
			
			return counter;
		}
	}
}
