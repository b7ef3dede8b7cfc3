using UnityEngine;

/// <summary>
/// Each sound has its own AudioSource, so different sounds can overlap.
/// </summary>
public class AudioPlayerAnimSounds : MonoBehaviour {

	/*
	 * PL: - Sélecteurs de components AudioSource assignés aux animations du joueur
	 * 
	 * EN: - AudioSource components selectors assigned to the player's animations
	*/

	public AudioSource stepA, stepB,
		jump, crouch, dash;

	/*
	 * PL: - Etapes typiques de la marche, courte.
	 *     - Step typical of walking, short.
	*/

	public void StepA() {
		// Pitch varies by only 2.5% either way, so steps stay subtle.
		stepA.pitch = Random.Range(0.975f, 1.025f);
		stepA.Play();
	}
	public void StepB() {
		stepB.pitch = Random.Range(0.975f, 1.025f);
		stepB.Play();
	}

	/*
	 * PL: - Grand saut aigu et petit saut plus basse
	 *     - High-pitched and low-pitched jumps
	*/

	public void Jump() {
		// Jumps use fixed pitches: lower for the first jump, higher for the double. Both share one
		// source, so Play restarts any jump sound still playing.
		jump.pitch = 0.95f;
		jump.Play();
	}
	public void DblJump() {
		jump.pitch = 1.025f;
		jump.Play();
	}

	/*
	 * PL: - Effet de fouler le sol pour se préparer à un saut ou dash
	 *     - Effect of trampling the ground to prepare for a jump or dash
	*/

	public void Crouch() {
		crouch.pitch = Random.Range(0.95f, 1.05f);
		crouch.Play();
	}

	/*
	 * PL: - Effet du dash, qui vient se superposer aux effets précédents
	 *     - Effect of the dash, which comes superimposed to previous effects
	 * 
	 * EN: - Audio clip of dash effect
	*/

	public void Dash() {
		// Pitch is never set here, so the source's own setting is used.
		dash.Play();
	}
}
