// Stand-in for the touch camera-orbit plug-in: it only holds the target that the camera would orbit.
using UnityEngine;

public class TBOrbit : MonoBehaviour
{
	public Transform target;
}
