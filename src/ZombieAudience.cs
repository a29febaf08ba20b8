/*
 * A component with empty Start and Update bodies, so attaching it adds no behaviour at runtime.
 */
using UnityEngine;

public class ZombieAudience : MonoBehaviour
{
	void Start ()
	{

	}

	void Update ()
	{

	}
}
