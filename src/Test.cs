using UnityEngine;

public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Moves along x by the scroll speed each frame, not scaled by frame time.
		gameObject.transform.Translate(Main.WORLD_SCROLL_SPEED,0,0);
	
	}
}
