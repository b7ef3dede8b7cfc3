/*
 * Fills the character hub's price and status labels each time it is enabled. Prices come from
 * ShopDetailPaneFactory.character_getPrice, except the default character, whose price is fixed
 * text. Each status is derived from that character's unlock and equip flags in Main.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopCharacterHubUpdater : MonoBehaviour {

    public ShopDetailPaneFactory detailPaneFactory;

    public Text DefaultPrice;
    public Text DefaultEqp;

    public Text DefaultFemPrice;
    public Text DefaultFemEqp;

    public Text MariePrice;
    public Text MarieEqp;

    public Text BasketballPrice;
    public Text BasketballEqp;

    public Text HelmetPrice;
    public Text HelmetEqp;

    public Text GermanPrice;
    public Text GermanEqp;

    public Text DimebagPrice;
    public Text DimebagEqp;

    void OnEnable() {

        //no pay part
        DefaultPrice.text = "Price: " + "FREE";
        
        //pay part
        DefaultFemPrice.text = "Price: " + detailPaneFactory.character_getPrice(detailPaneFactory.ID_CHAR_DEFAULTFEMALE).ToString("#,##0").Replace(",", ".");
        MariePrice.text = "Price: " + detailPaneFactory.character_getPrice(detailPaneFactory.ID_CHAR_MARIE).ToString("#,##0").Replace(",", ".");
        BasketballPrice.text = "Price: " + detailPaneFactory.character_getPrice(detailPaneFactory.ID_CHAR_BASKETBALL).ToString("#,##0").Replace(",", ".");
        HelmetPrice.text = "Price: " + detailPaneFactory.character_getPrice(detailPaneFactory.ID_CHAR_HELMET).ToString("#,##0").Replace(",", ".");
        GermanPrice.text = "Price: " + detailPaneFactory.character_getPrice(detailPaneFactory.ID_CHAR_GERMAN).ToString("#,##0").Replace(",", ".");
        DimebagPrice.text = "Price: " + detailPaneFactory.character_getPrice(detailPaneFactory.ID_CHAR_DIMEBAG).ToString("#,##0").Replace(",", ".");

        //unlock status for all
        if (Main.CHAR_DEFAULT_UNLOCKSTATE == 0)
            DefaultEqp.text = "Buy to unlock";
        else
        {
            if (Main.CHAR_DEFAULT_EQUIPSTATE == 0)
                DefaultEqp.text = "Can be used";
            else if (Main.CHAR_DEFAULT_EQUIPSTATE == 1)
                DefaultEqp.text = "Currently used";
        }

        if (Main.CHAR_DEFAULTFEMALE_UNLOCKSTATE == 0)
            DefaultFemEqp.text = "Buy to unlock";
        else
        {
            if (Main.CHAR_DEFAULTFEMALE_EQUIPSTATE == 0)
                DefaultFemEqp.text = "Can be used";
            else if (Main.CHAR_DEFAULTFEMALE_EQUIPSTATE == 1)
                DefaultFemEqp.text = "Currently used";
        }

        if(Main.CHAR_MARIE_UNLOCKSTATE == 0)
            MarieEqp.text = "Buy to unlock";
        else
        {
            if (Main.CHAR_MARIE_EQUIPSTATE == 0)
                MarieEqp.text = "Can be used";
            else if (Main.CHAR_MARIE_EQUIPSTATE == 1)
                MarieEqp.text = "Currently used";
        }

        if (Main.CHAR_BASKETBALL_UNLOCKSTATE == 0)
            BasketballEqp.text = "Buy to unlock";
        else
        {
            if (Main.CHAR_BASKETBALL_EQUIPSTATE == 0)
                BasketballEqp.text = "Can be used";
            else if (Main.CHAR_BASKETBALL_EQUIPSTATE == 1)
                BasketballEqp.text = "Currently used";
        }

        if (Main.CHAR_HELMET_UNLOCKSTATE == 0)
            HelmetEqp.text = "Buy to unlock";
        else
        {
            if (Main.CHAR_HELMET_EQUIPSTATE == 0)
                HelmetEqp.text = "Can be used";
            else if (Main.CHAR_HELMET_EQUIPSTATE == 1)
                HelmetEqp.text = "Currently used";
        }

        if (Main.CHAR_GERMAN_UNLOCKSTATE == 0)
            GermanEqp.text = "Buy to unlock";
        else
        {
            if (Main.CHAR_GERMAN_EQUIPSTATE == 0)
                GermanEqp.text = "Can be used";
            else if (Main.CHAR_GERMAN_EQUIPSTATE == 1)
                GermanEqp.text = "Currently used";
        }

        if (Main.CHAR_DIMEBAG_UNLOCKSTATE == 0)
            DimebagEqp.text = "Buy to unlock";
        else
        {
            if (Main.CHAR_DIMEBAG_EQUIPSTATE == 0)
                DimebagEqp.text = "Can be used";
            else if (Main.CHAR_DIMEBAG_EQUIPSTATE == 1)
                DimebagEqp.text = "Currently used";
        }
    }
}
