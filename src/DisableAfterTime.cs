/*
 * Hides its GameObject once more than two seconds have passed since it was enabled.
 */
using UnityEngine;

public class DisableAfterTime : MonoBehaviour 
{
    float _timer;

	void OnEnable()
	{
		// Resetting here gives each reactivation a fresh two seconds.
		_timer = 0;
	}
	
	void Start () 
    {

	}
	
	void Update () 
    {
		_timer += Time.deltaTime; 

		if ( _timer > 2)
			gameObject.SetActive( false );
	}
}
