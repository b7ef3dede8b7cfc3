/*
 * Scales the object up and down by 5% along a sine of the frame count, one cycle about every 113
 * frames.
 */
using UnityEngine;

public class UIheartPulsator : MonoBehaviour {

	private float origScale = 1.0f;

	void Update () {
		
		float scale = origScale + Mathf.Sin((float)Time.frameCount/18)*(origScale*0.05f);
		gameObject.transform.localScale = new Vector3(scale,scale,scale);
	}
}
