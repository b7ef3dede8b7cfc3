/*
 * On click, asks ShopDetailPaneFactory for a character or powerup detail pane for itemID, chosen
 * by isCharacterMenu; the pointer down and up handlers are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ShopCardDetailExpander : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler {

    public int itemID;
    public bool isCharacterMenu;

    public ShopDetailPaneFactory factory;
    
    public void OnPointerClick(PointerEventData data)
    {
        if (isCharacterMenu)
            factory.generateCharacterDetailPane(itemID);
        else
            factory.generatePowerupDetailPane(itemID);
    }

    public void OnPointerDown(PointerEventData data)
    {
    }

    public void OnPointerUp(PointerEventData data)
    {
    }
}
