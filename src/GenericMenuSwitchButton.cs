/*
 * Swaps menus on press: hides oldMenu and then shows newMenu, without checking their current
 * state.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GenericMenuSwitchButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public GameObject oldMenu;
    public GameObject newMenu;
    
    public void OnPointerDown(PointerEventData data)
    {
        oldMenu.SetActive(false);
        newMenu.SetActive(true);
    }

    public void OnPointerUp(PointerEventData data)
    {
        
    }
}
