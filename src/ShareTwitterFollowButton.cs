/*
 * On pointer down, opens the follow page through the app's URI scheme if the Twitter Android app
 * is installed, or the web follow intent otherwise, and then increments
 * Main.DoublingFollowClicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ShareTwitterFollowButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    

    public void OnPointerDown(PointerEventData data)
    {
        if (NativeShare.TargetExists("com.twitter.android"))
            Application.OpenURL("twitter://follow?screen_name=0quanorio0");
        else
            Application.OpenURL("https://twitter.com/intent/follow?screen_name=0quanorio0");

        // Counts every press, whichever URL opened and whether or not the user actually follows.
        Main.DoublingFollowClicked++;
    }

    public void OnPointerUp(PointerEventData data)
    {
        
    }
}
