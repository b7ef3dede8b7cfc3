/*
 * On pointer down, opens the Twitter profile through the app's URI scheme when the Android app is
 * installed, and otherwise through its web page; pointer up does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ShareTwitterProfileOpenButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    

    public void OnPointerDown(PointerEventData data)
    {
        if (NativeShare.TargetExists("com.twitter.android"))
            Application.OpenURL("twitter://user?screen_name=0quanorio0");
        else
            Application.OpenURL("https://twitter.com/0quanorio0");
    }

    public void OnPointerUp(PointerEventData data)
    {
    }
}
