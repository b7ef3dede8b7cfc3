using UnityEngine;

/*
 * Make the powerup highlights blare *much* harder
 */
public class PowerupHighlight : MonoBehaviour {
	public float origScale;
	
	void Update () {
		gameObject.transform.Rotate(0, 0, 0.5f);
		// Scale pulses within plus or minus 5 percent of origScale, one cycle every 24π frames,
		// about 75.
		float newVal = origScale + ((Mathf.Sin((Time.frameCount*1f)/12f) * (origScale * 0.05f)));
		gameObject.transform.localScale = new Vector3(newVal, newVal, newVal);
	}
}
