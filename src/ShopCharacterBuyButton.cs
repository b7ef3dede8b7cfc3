/*
 * Drives the character detail pane's button, which either buys or equips the character whose ID
 * comes from itemIDholder. The label text decides the mode. A purchase deducts coins and sets an
 * unlock flag in Main. An equip clears every equip flag, sets one, and swaps the mesh and material
 * on both character renderers. Both paths then save through Main.saveGame and rebuild the pane,
 * and the click starts a scale pulse that Update advances frame by frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ShopCharacterBuyButton : MonoBehaviour, IPointerClickHandler {

    

    public ShopItemIDholder itemIDholder;
    public ShopDetailPaneFactory detailPaneFactory;

    public Text BuyButtonLabel;
    public GameObject OutOfCoinsOverlay;

    public SkinnedMeshRenderer modelToChange;
    public SkinnedMeshRenderer modelToChange43;
    public Mesh DefaultMesh;
    public Material DefaultMat;
    public Mesh DefaultFemMesh;
    public Material DefaultFemMat;
    public Mesh MarieMesh;
    public Material MarieMat;
    public Mesh BasketballMesh;
    public Material BasketballMat;
    public Mesh HelmetMesh;
    public Material HelmetMat;
    public Mesh GermanMesh;
    public Material GermanMat;
    public Mesh DimebagMesh;
    public Material DimebagMat;

    /// <summary>
    /// A CurrFrame of -1 means idle. A pulse runs from frame 0 up to EndFrame.
    /// </summary>
    bool buttonAnim_isPlaying = false;
    int buttonAnim_CurrFrame = -1;
    int buttonAnim_EndFrame = 30;

    public AudioSource buttonRewardedSound;
    public AudioSource buttonSound;

	void Update () {
		
        if((buttonAnim_isPlaying == true) && (buttonAnim_CurrFrame < buttonAnim_EndFrame))
        {
            // scale = 1 + 0.15·sin(π·frame/30). Frame 0 gives 1.0, frame 15 peaks at 1.15, and
            // frame 29 is about 1.016. The pulse counts frames, so its duration depends on frame
            // rate.
            float x = Mathf.PI / buttonAnim_EndFrame * buttonAnim_CurrFrame;
            float tBS = Mathf.Sin(x) * 0.15f + 1;

            gameObject.transform.localScale = new Vector3(tBS, tBS, tBS);

            buttonAnim_CurrFrame++;
        }
        else if(buttonAnim_CurrFrame >= buttonAnim_EndFrame)
        {
            buttonAnim_CurrFrame = -1;
            buttonAnim_isPlaying = false;
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    public void OnPointerClick(PointerEventData data)
    {
        int itemID = itemIDholder.itemID;
        int itemPrice = detailPaneFactory.character_getPrice(itemID);

        // The mode depends on the exact label text "Purchase"; any other label means equip.
        if (BuyButtonLabel.text == "Purchase")
        {
            // Equality is enough to buy: a wealth of 500 against a price of 500 buys the character
            // and leaves 0.
            if (Main.PlayerWealth >= itemPrice)
            {
                buttonRewardedSound.Play();

                // Starts only when idle, so repeated clicks do not restart a pulse already in
                // progress.
                if (buttonAnim_isPlaying == false)
                {
                    buttonAnim_CurrFrame = 0;
                    buttonAnim_isPlaying = true;
                }

                // Each branch deducts the price and sets its unlock flag to 1. An ID that matches
                // none still plays the sound and pulse but changes nothing.
                if (itemID == detailPaneFactory.ID_CHAR_DEFAULT)
                {
                    Main.PlayerWealth -= itemPrice;
                    Main.CHAR_DEFAULT_UNLOCKSTATE = 1;
                }
                else if (itemID == detailPaneFactory.ID_CHAR_DEFAULTFEMALE)
                {
                    Main.PlayerWealth -= itemPrice;
                    Main.CHAR_DEFAULTFEMALE_UNLOCKSTATE = 1;
                }
                else if (itemID == detailPaneFactory.ID_CHAR_MARIE)
                {
                    Main.PlayerWealth -= itemPrice;
                    Main.CHAR_MARIE_UNLOCKSTATE = 1;
                }
                else if (itemID == detailPaneFactory.ID_CHAR_BASKETBALL)
                {
                    Main.PlayerWealth -= itemPrice;
                    Main.CHAR_BASKETBALL_UNLOCKSTATE = 1;
                }
                else if (itemID == detailPaneFactory.ID_CHAR_HELMET)
                {
                    Main.PlayerWealth -= itemPrice;
                    Main.CHAR_HELMET_UNLOCKSTATE = 1;
                }
                else if (itemID == detailPaneFactory.ID_CHAR_GERMAN)
                {
                    Main.PlayerWealth -= itemPrice;
                    Main.CHAR_GERMAN_UNLOCKSTATE = 1;
                }
                else if (itemID == detailPaneFactory.ID_CHAR_DIMEBAG)
                {
                    Main.PlayerWealth -= itemPrice;
                    Main.CHAR_DIMEBAG_UNLOCKSTATE = 1;
                }
            }
            else
            {
                // No coins move and no flag changes, but the save and pane rebuild below still
                // run.
                OutOfCoinsOverlay.SetActive(true);
            }
        }
        else
        {
            buttonSound.Play();

            if (buttonAnim_isPlaying == false)
            {
                buttonAnim_CurrFrame = 0;
                buttonAnim_isPlaying = true;
            }

            // All flags are cleared first, so after the chain below exactly one character is
            // marked equipped.
            Main.CHAR_DEFAULT_EQUIPSTATE = 0;
            Main.CHAR_DEFAULTFEMALE_EQUIPSTATE = 0;
            Main.CHAR_MARIE_EQUIPSTATE = 0;
            Main.CHAR_BASKETBALL_EQUIPSTATE = 0;
            Main.CHAR_HELMET_EQUIPSTATE = 0;
            Main.CHAR_GERMAN_EQUIPSTATE = 0;
            Main.CHAR_DIMEBAG_EQUIPSTATE = 0;

            if (itemID == detailPaneFactory.ID_CHAR_DEFAULT)
            {
                // Both renderers receive the same mesh and material, keeping modelToChange and
                // modelToChange43 in step.
                modelToChange.sharedMesh = DefaultMesh;
                modelToChange.material = DefaultMat;

                modelToChange43.sharedMesh = DefaultMesh;
                modelToChange43.material = DefaultMat;

                Main.CHAR_DEFAULT_EQUIPSTATE = 1;
            }
            else if (itemID == detailPaneFactory.ID_CHAR_DEFAULTFEMALE)
            {
                modelToChange.sharedMesh = DefaultFemMesh;
                modelToChange.material = DefaultFemMat;

                modelToChange43.sharedMesh = DefaultFemMesh;
                modelToChange43.material = DefaultFemMat;

                Main.CHAR_DEFAULTFEMALE_EQUIPSTATE = 1;
            }
            else if (itemID == detailPaneFactory.ID_CHAR_MARIE)
            {
                modelToChange.sharedMesh = MarieMesh;
                modelToChange.material = MarieMat;

                modelToChange43.sharedMesh = MarieMesh;
                modelToChange43.material = MarieMat;

                Main.CHAR_MARIE_EQUIPSTATE = 1;
            }
            else if (itemID == detailPaneFactory.ID_CHAR_BASKETBALL)
            {
                modelToChange.sharedMesh = BasketballMesh;
                modelToChange.material = BasketballMat;

                modelToChange43.sharedMesh = BasketballMesh;
                modelToChange43.material = BasketballMat;

                Main.CHAR_BASKETBALL_EQUIPSTATE = 1;
            }
            else if (itemID == detailPaneFactory.ID_CHAR_HELMET)
            {
                modelToChange.sharedMesh = HelmetMesh;
                modelToChange.material = HelmetMat;

                modelToChange43.sharedMesh = HelmetMesh;
                modelToChange43.material = HelmetMat;

                Main.CHAR_HELMET_EQUIPSTATE = 1;
            }
            else if (itemID == detailPaneFactory.ID_CHAR_GERMAN)
            {
                modelToChange.sharedMesh = GermanMesh;
                modelToChange.material = GermanMat;

                modelToChange43.sharedMesh = GermanMesh;
                modelToChange43.material = GermanMat;

                Main.CHAR_GERMAN_EQUIPSTATE = 1;
            }
            else if (itemID == detailPaneFactory.ID_CHAR_DIMEBAG)
            {
                modelToChange.sharedMesh = DimebagMesh;
                modelToChange.material = DimebagMat;

                modelToChange43.sharedMesh = DimebagMesh;
                modelToChange43.material = DimebagMat;

                Main.CHAR_DIMEBAG_EQUIPSTATE = 1;
            }
            else
            {
                // An unrecognised ID falls back to the default mesh and marks the default
                // character as equipped.
                modelToChange.sharedMesh = DefaultMesh;
                modelToChange.material = DefaultMat;

                modelToChange43.sharedMesh = DefaultMesh;
                modelToChange43.material = DefaultMat;

                Main.CHAR_DEFAULT_EQUIPSTATE = 1;
            }
        }

        // Saves after either mode, including a purchase that failed for lack of coins.
        Main.saveGame();

        // Rebuilt with the same ID so the pane shows the updated unlock and equip state.
        detailPaneFactory.generateCharacterDetailPane(itemID);
    }
}
