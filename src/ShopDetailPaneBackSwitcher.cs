/*
 * On pointer down, hides oldMenu and cameraToDeactivate, then shows newMenu, leaving the shop
 * detail pane; pointer up does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShopDetailPaneBackSwitcher : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

    public GameObject oldMenu;
    public GameObject newMenu;
    public GameObject cameraToDeactivate;

    public void OnPointerDown(PointerEventData data)
    {
        oldMenu.SetActive(false);
        cameraToDeactivate.SetActive(false);
        newMenu.SetActive(true);
    }

    public void OnPointerUp(PointerEventData data)
    {
    }
}
