/*
 * Keeps this object and its hierarchy alive across scene loads, from Start onward.
 */
using UnityEngine;

public class Controller_NonDestructible : MonoBehaviour {
	void Start () {
		DontDestroyOnLoad (this);
	}
}
