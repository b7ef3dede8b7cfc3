/*
 * After the player touches a powerup, the powerup moves each frame toward whichever player
 * reference Main.is1610 selects and is destroyed when it arrives.
 */
using UnityEngine;

public class Powerup : MonoBehaviour {
	bool hasHitPlayer = false;
	/// <summary>
	/// The field initializers read Main's static values when the component is created. Start
	/// recomputes stepSize so it reflects the scroll speed at activation.
	/// </summary>
	float stepSize = (Main.WORLD_SCROLL_SPEED * (-1f)) * 2f;
	GameObject Player43 = Main.p43delegate;
	GameObject Player1610 = Main.p1610delegate;
	
	void Start () {
		stepSize = (Main.WORLD_SCROLL_SPEED * (-1f)) * 2f;
	}
	
	void Update () {
		if (hasHitPlayer) {
			if (Main.is1610) {
				gameObject.transform.position = Vector3.MoveTowards(transform.position, Player1610.transform.position, stepSize);
				// Exact equality is reached because MoveTowards lands on the target once it is
				// within one step.
				if (transform.position == Player1610.transform.position) {
					Destroy(gameObject);
				}
			} else {
				gameObject.transform.position = Vector3.MoveTowards(transform.position, Player43.transform.position, stepSize);
				if (transform.position == Player43.transform.position) {
					Destroy(gameObject);
				}
			}
		}
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player") {
			hasHitPlayer = true;
		}
	}
}
