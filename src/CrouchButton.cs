/*
 * Handles the on-screen crouch button through static state on Main. While the game runs, a press
 * starts a crouch from walking, or late in a single or double jump skips the jump animation to its
 * finish frame with a sound. Every press in any game state also starts a short scale pulse, which
 * Update plays over 25 frames.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CrouchButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public AudioSource crouchSound;
    private int buttonAnim_CurrFrame = 0;
    private bool isAnimating = false;
    private int buttonAnim_EndFrame = 25;


    public void Update()
    {
        if(isAnimating)
        {
            // The phase runs from 0 to nearly π over the pulse, so the button swells and then
            // shrinks back. At frame 12 the phase is about 1.51, the sine is about 1.0 and the
            // scale is about 1.075.
            float count = ((Mathf.PI / buttonAnim_EndFrame) * buttonAnim_CurrFrame);
            float sinVal = (float)Mathf.Sin(count);
            float scale = sinVal * 0.075f + 1.0f;
            gameObject.transform.localScale = new Vector3(scale, scale, scale);

            buttonAnim_CurrFrame = (buttonAnim_CurrFrame + 1) % (buttonAnim_EndFrame + 1);
            if (buttonAnim_CurrFrame >= buttonAnim_EndFrame)
            {
                buttonAnim_CurrFrame = 0;
                isAnimating = false;
            }
        }
    }

    public void OnPointerDown(PointerEventData data)
	{
        if (Main.GAMESTATE == Main.GAMESTATE_RUNNING)
        {
            if (Main.jumpState == Main.JMP_STATE_WALK)
            {
                Main.crouchAnimCurrFrame = 0;
                Main.jumpState = Main.JMP_STATE_CROUCH;
                Main.mainCharAnimDelegate.SetInteger("state", 5);
            }
            else if (Main.jumpState == Main.JMP_STATE_BASEJMP &&
                Main.jumpAnimCurrFrame >= Main.jumpAnimTargetHeightFrame &&
                Main.jumpAnimCurrFrame <= Main.jumpAnimFinishFrame)
            {
                crouchSound.Play();
                Main.jumpAnimCurrFrame = Main.jumpAnimFinishFrame;
            }
            else if (Main.jumpState == Main.JMP_STATE_DBLJMP &&
                Main.jumpAnimCurrFrame >= Main.jumpAnimTargetHeightFrame &&
                Main.jumpAnimCurrFrame <= Main.jumpAnimFinishFrame)
            {
                crouchSound.Play();
                Main.jumpAnimCurrFrame = Main.jumpAnimFinishFrame;
            }
        }
        isAnimating = true;
	}

    public void OnPointerUp(PointerEventData data)
    {
        
    }
}
