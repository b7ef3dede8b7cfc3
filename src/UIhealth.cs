/*
 * Shows one health icon only while Main.PlayerHealth is at least HPreq, by setting its RawImage
 * alpha every frame; with HPreq 3, a health of 2 hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIhealth : MonoBehaviour {

	public int HPreq;

	// Use this for initialization
	void Start () {

		// Starts hidden; the first Update then sets the real state.
		RawImage foreGround = GetComponent<RawImage>();

		Color c = foreGround.color;
		c.a = 0;
		foreGround.color = c;

	}
	
	// Update is called once per frame
	void Update () {

		if(Main.PlayerHealth<HPreq)
		{
			RawImage foreGround = GetComponent<RawImage>();
			
			Color c = foreGround.color;
			c.a = 0;
			foreGround.color = c;
		}
		else
		{
			RawImage foreGround = GetComponent<RawImage>();
			
			Color c = foreGround.color;
			c.a = 1;
			foreGround.color = c;
		}
	
	}
}
