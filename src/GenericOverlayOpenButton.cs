/*
 * On press, activates the overlay set in OverlayToOpen. This component never closes it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GenericOverlayOpenButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public GameObject OverlayToOpen;

    public void OnPointerDown(PointerEventData data)
    {
        OverlayToOpen.SetActive(true);
    }

    public void OnPointerUp(PointerEventData data)
    {

    }
}
