/*
 * Drives the dash button. Each frame, Update picks a sprite from Main's dash state and meter, and
 * starts a 25-frame scale pulse whenever the picture changes. A press while dash is ready and the
 * game runs starts a dash. The press also raises the world scroll speed to 1.5 times the default
 * and counts one dash toward both daily challenge slots.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DashButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Sprite dashAvailable;
    public Sprite dashState0;
    public Sprite dashState1;
    public Sprite dashState2;
    public AudioSource dashSound;

    /// <summary>
    /// Records the last sprite shown: 0 for ready, and 1 to 3 for meter values 0 to 2. Update
    /// compares against it so the pulse starts only when the sprite changes, not every frame.
    /// </summary>
    private int previousState = 0;
    private int buttonAnim_CurrFrame = 0;
    private bool isAnimating = false;
    private int buttonAnim_EndFrame = 25;

    public void Update()
    {
        // A meter value other than 0 to 2 while dash isn't ready matches none of these branches
        // and leaves the sprite and previousState unchanged.
        if (Main.dashState == Main.DSH_STATE_RDY)
        {
            if (previousState != 0)
            {
                isAnimating = true;
            }
            previousState = 0;
            gameObject.GetComponent<Image>().sprite = dashAvailable;
        }
        else if (Main.currDashMeter == 0)
        {
            if (previousState != 1)
            {
                isAnimating = true;
            }
            previousState = 1;
            gameObject.GetComponent<Image>().sprite = dashState0;
        }
        else if (Main.currDashMeter == 1)
        {
            if (previousState != 2)
            {
                isAnimating = true;
            }
            previousState = 2;
            gameObject.GetComponent<Image>().sprite = dashState1;
        }
        else if (Main.currDashMeter == 2)
        {
            if (previousState != 3)
            {
                isAnimating = true;
            }
            previousState = 3;
            gameObject.GetComponent<Image>().sprite = dashState2;
        }

        if (isAnimating)
        {
            float count = ((Mathf.PI / buttonAnim_EndFrame) * buttonAnim_CurrFrame);
            float sinVal = (float)Mathf.Sin(count);
            float scale = sinVal * 0.075f + 1.0f;
            gameObject.transform.localScale = new Vector3(scale, scale, scale);

            buttonAnim_CurrFrame++;
            if (buttonAnim_CurrFrame >= buttonAnim_EndFrame)
            {
                buttonAnim_CurrFrame = 0;
                isAnimating = false;
            }
        }
    }

    public void OnPointerDown(PointerEventData data)
    {
        if (Main.dashState == Main.DSH_STATE_RDY && Main.GAMESTATE == Main.GAMESTATE_RUNNING)
        {
            // The sound plays only if the dash starts while crouching. A dash from walking or
            // jumping makes no sound.
            if (Main.jumpState == Main.JMP_STATE_CROUCH)
            {
                dashSound.Play();
            }
            Main.dashAnimCurrFrame = 0;
            Main.dashState = Main.DSH_STATE_DSH;
            Main.WORLD_SCROLL_SPEED = Main.WORLD_SCROLL_SPEED_DEFAULT * 1.5f;
            // Each call affects only a slot whose type is the dash challenge.
            Main.dailyChallenges[0].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_DASH, 1);
            Main.dailyChallenges[1].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_DASH, 1);
        }
    }

    public void OnPointerUp(PointerEventData data)
    {
        
    }
}
