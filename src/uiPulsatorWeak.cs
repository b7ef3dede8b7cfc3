/*
 * A gentler pulse: 5% scale either way along a sine wave, one full cycle every 100 frames.
 */
using UnityEngine;

public class uiPulsatorWeak : MonoBehaviour {
	
	private int frameCounter = 0;
	private int cycleMax = 100;
	
	public void Update () {
		
		// The modulo keeps the counter in 0 to 99, so it never overflows.
		frameCounter = (frameCounter+1)%cycleMax;
		float scale = Mathf.Sin((((float)Mathf.PI)*2)*((float)frameCounter/cycleMax))*0.05f + 1;
		gameObject.transform.localScale = new Vector3(scale,scale,scale);
	}
}
