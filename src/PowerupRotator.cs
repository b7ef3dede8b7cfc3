using UnityEngine;

public class PowerupRotator : MonoBehaviour {
	bool switchDir = false;
	int currFrames = 0;
	float angle = 0.5f;
	/// <summary>
	/// The first half-swing lasts 45 frames so the object then sways symmetrically, 90 frames each
	/// way.
	/// </summary>
	int framesToSwitch = 90;
	
	bool initial = true;
	
	void Update () {
		currFrames++;

		// If alternating rotation pattern, make each rotation dir half the rotation period
		if (!initial && currFrames % framesToSwitch == 0) {
			currFrames = 0;
			switchDir = !switchDir;
		}
		// If initial rotation pattern, make each rotation dir a quarter of the rotation period
		else if (initial && currFrames % (framesToSwitch/2) == 0) {
			currFrames = 0;
			switchDir = !switchDir;
			initial = false;
		}

		if (switchDir) {
			gameObject.transform.Rotate(new Vector3(0, -angle, 0));
		} else {
			gameObject.transform.Rotate(new Vector3(0, angle, 0));
		}
	}
}
