using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AudioGenericButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    
    /*
	 * PL: - Sélecteur de l'émetteur audio de bouton
	 * 
	 * EN: - Audio source selector of the button
	*/

	public AudioSource btnSound = null;
	
	public void OnPointerDown(PointerEventData eventData) {
		
		// Pitch varies by up to 10% either way, so repeated taps don't sound identical.
		btnSound.pitch = Random.Range(0.9f, 1.1f);
		 btnSound.Play();
	}
	
	public void OnPointerUp(PointerEventData eventData) {}
}
