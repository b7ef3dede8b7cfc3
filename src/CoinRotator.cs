/*
 * Spins the object 3.5 degrees about its Y axis every frame.
 */
using UnityEngine;

public class CoinRotator : MonoBehaviour {
	
	private float angle = 3.5f;
	
	void Update () {

		gameObject.transform.Rotate(0, angle, 0);
	}
}
