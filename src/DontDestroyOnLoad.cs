/*
 * Keeps this GameObject alive across scene loads once Start has run.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour {
	
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
	
	}
}
