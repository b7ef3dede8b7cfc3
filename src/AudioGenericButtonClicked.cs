using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AudioGenericButtonClicked : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler {
    
    /*
	 * PL: - Sélecteur de l'émetteur audio de bouton
	 * 
	 * EN: - Audio source selector of the button
	*/

	public AudioSource btnSound = null;
	
	/// <summary>
	/// Plays on a full click (press and release on this button), with pitch varied by up to 10%.
	/// </summary>
	public void OnPointerClick(PointerEventData eventData) {
		
		btnSound.pitch = Random.Range(0.9f, 1.1f);
		 btnSound.Play();
	}

	public void OnPointerDown(PointerEventData eventData) {}
	
	public void OnPointerUp(PointerEventData eventData) {}
}
