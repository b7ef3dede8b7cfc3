/*
 * Pulses the scale by 10% either way along a sine wave, one full cycle every 75 frames.
 */
using UnityEngine;

public class uiPulsator : MonoBehaviour {

	private int frameCounter = 0;
	private int cycleMax = 75;

	
	public void Update () {

		frameCounter = (frameCounter+1)%cycleMax;
		float scale = Mathf.Sin((((float)Mathf.PI)*2)*((float)frameCounter/cycleMax))*0.10f + 1;
		gameObject.transform.localScale = new Vector3(scale,scale,scale);
	}
}
