/*
 * Starts a purchase of the non-consumable product iapID through Main on a full click, after the
 * pointer is released, rather than on press like the other buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;

public class IAPshopButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
    public string iapID;

    public void OnPointerClick(PointerEventData eventData)
    {
        Main.BuyNonConsumable(iapID);
    }
    
    public void OnPointerDown(PointerEventData data)
    {
        
    }

    public void OnPointerUp(PointerEventData data)
    {
        
    }
}
