using UnityEngine;

using UnityEngine.EventSystems;

public class DoublingShareButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// The doubling runs only while that share button object is active.
    /// </summary>
    public GameObject D_ShareButton; //For some reason the component doesn't have a reference to GameObject
    public void OnPointerDown(PointerEventData data)
    {
        // Same once-per-game guard as DoublingButton, shared through hasDoubledCoins.
        if (GameOverOverlayUpdater.hasDoubledCoins == false && D_ShareButton.activeSelf == true)
        {
            GameOverOverlayUpdater.hasDoubledCoins = true; //This ensures only one doubling per game
            Main.PlayerWealth += Main.PlayerWealthCurrGame;
            Main.PlayerWealthAllTime += Main.PlayerWealthCurrGame;
        }
    }

    public void OnPointerUp(PointerEventData data)
    {

    }

}
