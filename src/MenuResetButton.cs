/*
 * On press, resets the game after game over and restarts the fader from frame 0; the fader then
 * returns the game to the menu.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MenuResetButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{

    public GameObject MenuFader;
    public MenuFader mFaderScript;

    public void OnPointerDown(PointerEventData data)
    {
        Main.resetAfterGameOver();
        MenuFader.SetActive(true);
        mFaderScript.currFadeFrame = 0;
    }

    public void OnPointerUp(PointerEventData data)
    {

    }
}
