/*
 * Spins its object by _direction degrees per second around each axis, scaled by frame time.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour
{
	[SerializeField] Vector3 _direction;

	void Start ()
	{
	
	}

	void Update ()
	{
		transform.Rotate(_direction * Time.deltaTime);
	}
}
