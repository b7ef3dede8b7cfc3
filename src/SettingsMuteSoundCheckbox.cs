/*
 * A sound-effects mute toggle whose state is a static flag read by SettingsSoundSlider. Checking
 * it zeroes every listed effect volume. Unchecking it has the slider restore them from their
 * stored originals.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SettingsMuteSoundCheckbox : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	public Sprite checkboxEmpty;
	public Sprite checkboxFilled;
	public SettingsSoundSlider sss;
	public AudioSource GenericMenuButtonSound;
	public AudioSource RewardMenuButtonSound;
	public AudioSource StepASound;
	public AudioSource StepBSound;
	public AudioSource JumpSound;
	public AudioSource CrouchSound;
	public AudioSource DashSound;
	public AudioSource CoinPickupSound;
	public AudioSource PowerupSound;
	public AudioSource SpeedPowerupSound;
	public AudioSource DamageTakenSound;
	public AudioSource CrateBreakSound;
	public AudioSource GameOverSound;
	
	/// <summary>
	/// It is static so the slider can read it without a reference to this instance.
	/// </summary>
	public static bool isChecked = false;
	
	public void OnEnable() {
		// The button graphic is resynchronised with the flag whenever the object is enabled.
		updateBtnGfx();
	}
	
	public void OnPointerDown(PointerEventData data) {
		if (isChecked) {
			isChecked = false;
			updateBtnGfx();
			// The flag must already be false here, or the slider's recompute would skip every
			// source.
			sss.ValueChangeCheck();
		} else {
			isChecked = true;
			updateBtnGfx();
			// SettingsSoundSlider restores this same set of sources, so a new sound effect must be
			// wired into both components.
			GenericMenuButtonSound.volume = 0.0f;
			RewardMenuButtonSound.volume = 0.0f;
			StepASound.volume = 0.0f;
			StepBSound.volume = 0.0f;
			JumpSound.volume = 0.0f;
			CrouchSound.volume = 0.0f;
			DashSound.volume = 0.0f;
			CoinPickupSound.volume = 0.0f;
			PowerupSound.volume = 0.0f;
			SpeedPowerupSound.volume = 0.0f;
			DamageTakenSound.volume = 0.0f;
			CrateBreakSound.volume = 0.0f;
			GameOverSound.volume = 0.0f;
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
