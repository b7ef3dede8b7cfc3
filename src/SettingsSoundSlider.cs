/*
 * Sets each sound-effect volume to its stored original volume in Main times the slider value,
 * unless sound is muted. The mute checkbox calls the same method to restore volumes when unmuted.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsSoundSlider : MonoBehaviour {
	public Slider slider;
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
	
	public void Start() {
		// The listener ignores the new value and rereads slider.value inside ValueChangeCheck.
		slider.onValueChanged.AddListener(delegate {ValueChangeCheck();});
	}
	
	public void ValueChangeCheck() {
		// Each listed source is scaled by the same factor; for example, an original of 0.8 at
		// slider 0.5 gives 0.4. While muted, moving the slider changes nothing until the checkbox
		// is cleared.
		if (!SettingsMuteSoundCheckbox.isChecked) {
			GenericMenuButtonSound.volume = Main.GenericMenuButtonOriginalValue * slider.value;
			RewardMenuButtonSound.volume = Main.RewardMenuButtonOriginalValue * slider.value;
			StepASound.volume = Main.StepAOriginalValue * slider.value;
			StepBSound.volume = Main.StepBOriginalValue * slider.value;
			JumpSound.volume = Main.JumpOriginalValue * slider.value;
			CrouchSound.volume = Main.CrouchOriginalValue * slider.value;
			DashSound.volume = Main.DashOriginalValue * slider.value;
			CoinPickupSound.volume = Main.CoinPickupOriginalValue * slider.value;
			PowerupSound.volume = Main.PowerupOriginalValue * slider.value;
			SpeedPowerupSound.volume = Main.SpeedPowerupOriginalValue * slider.value;
			DamageTakenSound.volume = Main.DamageTakenOriginalValue * slider.value;
			CrateBreakSound.volume = Main.CrateBreakOriginalValue * slider.value;
			GameOverSound.volume = Main.GameOverOriginalValue * slider.value;
		}
	}
}
