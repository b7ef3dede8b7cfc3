/*
 * Turns a tap anywhere into jump input while the game runs, through Main's static jump state. From
 * walking it starts a jump (animator state 1), and late in a single jump it starts a double jump
 * (state 4). Early in a crouch it skips to the crouch's ascend frame with a sound.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FullscreenClickListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public AudioSource jumpSound;
    public void OnPointerDown(PointerEventData data)
    {
        if (Main.GAMESTATE == Main.GAMESTATE_RUNNING)
        {
            if (Main.jumpState == Main.JMP_STATE_WALK)
            {
                Main.jumpState = Main.JMP_STATE_BASEJMP;
                Main.jumpAnimCurrFrame = 0;
                Main.mainCharAnimDelegate.SetInteger("state", 1);
            }
            else if (Main.jumpState == Main.JMP_STATE_BASEJMP &&
                Main.jumpAnimCurrFrame > Main.jumpAnimTargetHeightFrame &&
                Main.jumpAnimCurrFrame < Main.jumpAnimFinishFrame)
            {
                // This window excludes both end frames, while the crouch button's window includes
                // them. A tap exactly on the target-height or finish frame does nothing here.
                Main.jumpState = Main.JMP_STATE_DBLJMP;
                Main.jumpAnimCurrFrame = 0;
                Main.restoreJmpPlayerLoc(false, true, false);
                Main.mainCharAnimDelegate.SetInteger("state", 4);
            }
            else if (Main.jumpState == Main.JMP_STATE_CROUCH &&
                Main.crouchAnimCurrFrame < Main.crouchAnimAscendFrame)
            {
                jumpSound.Play();
                Main.crouchAnimCurrFrame = Main.crouchAnimAscendFrame;
            }
        }
    }

    public void OnPointerUp(PointerEventData data)
    {
        
    }
}
