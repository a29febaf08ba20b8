/*
 * Adds to the score whenever a limb hits an object tagged "Level". The result scales with how fast
 * the limb was moving at impact.
 */
using UnityEngine;


public class RagdollLimbAddAddScore : MonoBehaviour
{
	void Start ()
	{
		
	}

	void Update ()
	{
		
	}

	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "Level")
		{
			// The sum of the velocity components is truncated before multiplying: a sum of 3.7
			// becomes 3, times a random 10 to 24 (the integer Range excludes 25), giving 30 to 72.
			GameModel.Score += (int)(Mathf.Abs(rigidbody.velocity.x)
			                         + Mathf.Abs(rigidbody.velocity.y)
			                         + Mathf.Abs(rigidbody.velocity.z)) * Random.Range(10, 25);
		}
	}
}
