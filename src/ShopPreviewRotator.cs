using UnityEngine;

public class ShopPreviewRotator : MonoBehaviour {


	/// <summary>
	/// Degrees per frame around the local y axis, so the spin speed follows the frame rate.
	/// </summary>
	private float angle = 0.7f;
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.Rotate(0f,angle,0);
	}
}
