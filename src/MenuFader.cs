/*
 * Runs a full-screen fade over a 30-frame cycle. The Image fades in, the game is reset to the menu
 * while the screen is opaque, then it fades out and the object deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuFader : MonoBehaviour
{
    public int currFadeFrame = 0;
    private int endFadeFrame = 30;
    private int currIdleFrame = 0;
    private int endIdleFrame = 10;

    public GameObject PauseOverlay;
    public GameObject GameOverOverlay;
    public GameObject IngameOverlay;
    public GameObject MenuOverlay;

    // Update is called once per frame
    void Update()
    {
        // endFadeFrame / 2 is the integer 15, so frames 0 to 15 raise alpha from 0 to 1 in steps
        // of 1/15.
        if (currFadeFrame <= endFadeFrame / 2)
        {
            Image img = GetComponent<Image>();
            Color tempColor = img.color;
            tempColor.a = (float)currFadeFrame / (float)(endFadeFrame / 2);
            img.color = tempColor;
            currFadeFrame++;
        }
        else if (currFadeFrame < endFadeFrame && currIdleFrame == 0)
        {
            
            Main.GAMESTATE = Main.GAMESTATE_MENU;
            Main.mainCharAnimDelegate.enabled = true;
            Main.setupWorld();
            MountainFactory.resetup = true;
            PauseOverlay.SetActive(false);
            GameOverOverlay.SetActive(false);
            IngameOverlay.SetActive(false);
            MenuOverlay.SetActive(true);
            currIdleFrame++;
        }
        else if (currFadeFrame < endFadeFrame && currIdleFrame < endIdleFrame)
        {
            currIdleFrame++;
        }
        else if (currFadeFrame < endFadeFrame)
        {
            Image img = GetComponent<Image>();
            Color tempColor = img.color;
            // Frames 16 to 29 lower alpha: frame 16 gives 1 - 1/14, about 0.93, and frame 29 gives
            // 0.
            tempColor.a = 1f - (float)(currFadeFrame - endFadeFrame / 2) / (float)(endFadeFrame / 2 - 1);
            img.color = tempColor;
            currFadeFrame++;
        }
        else
        {
            // Counters reset here so the next activation starts a fresh cycle.
            currFadeFrame = 0;
            currIdleFrame = 0;
            gameObject.SetActive(false);
        }
    }
}
