/*
 * Shows the invulnerability icon every frame: hidden at zero frames left or below, tinted red for
 * the last 90, white and opaque above that.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIiframeIndicator : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {

		Image foreGround = GetComponent<Image>();
		
		if(Main.PWRUP_INVUL_FRAMES<=0)
		{
			Color c = foreGround.color;
			c.a = 0;
			foreGround.color = c;
		}
		else if(Main.PWRUP_INVUL_FRAMES<=90)
		{
			Color c = foreGround.color;
			c.a = 1;
			c.r = 1;
			c.g = 0;
			c.b = 0;
			foreGround.color = c;
		}
		else
		{
			Color c = foreGround.color;
			c.a = 1;
			c.r = 1;
			c.g = 1;
			c.b = 1;
			foreGround.color = c;
		}
	}
}
