/*
 * A music mute toggle whose state is a static flag read by SettingsMusicSlider. Checking it zeroes
 * the volume, and unchecking it asks the slider to recompute the volume.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SettingsMuteMusicCheckbox : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public Sprite checkboxEmpty;
	public Sprite checkboxFilled;
	public SettingsMusicSlider sms;
	public AudioSource music;
	
	public static bool isChecked = false;
	
	public void OnEnable() {
		// The sprite is refreshed from the static flag each time the object becomes active.
		updateBtnGfx();
	}
	
	public void OnPointerDown(PointerEventData data) {
		if (isChecked) {
			isChecked = false;
			updateBtnGfx();
			// The flag is cleared before this call, because ValueChangeCheck does nothing while
			// the flag is set.
			sms.ValueChangeCheck();
		} else {
			isChecked = true;
			updateBtnGfx();
			music.volume = 0.0f;
		}
	}
	
	public void updateBtnGfx() {
		if (isChecked) {
			gameObject.GetComponent<Image>().sprite = checkboxFilled;
		} else {
			gameObject.GetComponent<Image>().sprite = checkboxEmpty;
		}
	}
	
	public void OnPointerUp(PointerEventData data) {
		// Nothing to see here
	}
}
