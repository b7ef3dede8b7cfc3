/*
 * Shows the coin multiplier icon through its alpha, checked every frame: opaque when
 * CHAR_DIMEBAG_EQUIPSTATE is 1 or more than 90 multiplier frames remain, 0.6 for the last 90
 * frames, hidden at zero or below.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIcoinMultIndicator : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {

		Image foreGround = GetComponent<Image>();

		if(Main.CHAR_DIMEBAG_EQUIPSTATE==1)
		{
			Color c = foreGround.color;
			c.a = 1;
			foreGround.color = c;
		}
		else if(Main.PWRUP_MULT_FRAMES<=0)
		{
			Color c = foreGround.color;
			c.a = 0;
			foreGround.color = c;
		}
		else if(Main.PWRUP_MULT_FRAMES<=90)
		{
			Color c = foreGround.color;
			c.a = 0.6f;
			foreGround.color = c;
		}
		else
		{
			Color c = foreGround.color;
			c.a = 1;
			foreGround.color = c;
		}
	}
}
