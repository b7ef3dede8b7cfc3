/*
 * Adds this game's coins a second time to both wealth totals. The static flag from
 * GameOverOverlayUpdater allows one doubling per game and blocks doubling when none was offered.
 */
using UnityEngine;

using UnityEngine.EventSystems;

public class DoublingButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public void OnPointerDown(PointerEventData data)
	{
        if(GameOverOverlayUpdater.hasDoubledCoins == false)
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
