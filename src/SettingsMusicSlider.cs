/*
 * Sets music volume to the stored original music volume times the slider value, but does nothing
 * while the mute checkbox is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsMusicSlider : MonoBehaviour {
	public Slider slider;
	public AudioSource music;
	
	public void Start() {
		slider.onValueChanged.AddListener(delegate {ValueChangeCheck();});
	}
	
	public void ValueChangeCheck() {
		if (!SettingsMuteMusicCheckbox.isChecked) {
			music.volume = Main.musicOriginalValue * slider.value;
		}
	}
}
