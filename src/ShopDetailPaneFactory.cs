/*
 * Builds the shop's detail view for one powerup or one character. Given an integer ID, it fills
 * the view's Text labels, swaps the 3D preview model, records the ID on a holder, and switches
 * from the main pane to the detail pane. Each label comes from its own lookup method, which is a
 * chain of if/else branches on the ID fields. Most powerup lookups also branch on the static level
 * counters in Main, and character lookups read Main's unlock and equip flags. Nothing is cached,
 * so calling a generate method again after Main changes redraws the pane with the current values.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every public reference below is assigned in the Inspector and is used without checks. If one is
/// unassigned, the generate method throws partway through, and the labels it already wrote stay
/// changed.
/// </summary>
public class ShopDetailPaneFactory : MonoBehaviour {

    /// <summary>
    /// These are the three objects whose active state generatePowerupDetailPane flips: the main
    /// pane is hidden, and the preview camera and detail pane are shown.
    /// </summary>
    public GameObject powerup_DetailPane, powerup_MainPane, powerup_PreviewCameraObject;
    /// <summary>
    /// Receives the ID of the powerup last shown in the detail pane, and keeps it after the
    /// generate call returns.
    /// </summary>
    public ShopItemIDholder powerup_itemIDholder;
    /// <summary>
    /// These labels are filled by the powerup lookups. Banner and title both get the same name
    /// string.
    /// </summary>
    public Text powerup_bannerText, powerup_titleText, powerup_descText, powerup_priceText, powerup_buyButtonText, powerup_specialText;
    /// <summary>
    /// Current-level and next-level effect lines. Only the powerup pane has these, because only
    /// powerups have levels here.
    /// </summary>
    public Text powerup_thisLvlText, powerup_nextLvlText;

    /// <summary>
    /// Preview object for powerups. The MeshFilter takes the mesh and the MeshRenderer on the next
    /// line takes the material, so a preview needs both assigned.
    /// </summary>
    public MeshFilter powerup_previewModel;
    public MeshRenderer powerup_previewMaterial;
    /// <summary>
    /// Mesh and material pairs, one pair for each powerup ID, chosen by powerup_apply3dPreview. An
    /// unassigned pair only shows up when that ID is previewed.
    /// </summary>
    public Mesh powerup_coinMultMesh;
    public Material powerup_coinMultMat;
    public Mesh powerup_coinQualMesh;
    public Material powerup_coinQualMat;
    public Mesh powerup_maxHealthMesh;
    public Material powerup_maxHealthMat;
    public Mesh powerup_dashMesh;
    public Material powerup_dashMat;
    public Mesh powerup_invulMesh;
    public Material powerup_invulMat;
    public Mesh powerup_healthMesh;
    public Material powerup_healthMat;
    public Mesh powerup_magnetMesh;
    public Material powerup_magnetMat;



    /// <summary>
    /// Character counterparts of the powerup pane objects, switched in the same order by
    /// generateCharacterDetailPane.
    /// </summary>
    public GameObject character_DetailPane, character_MainPane, character_PreviewCameraObject;
    public ShopItemIDholder character_itemIDholder;
    /// <summary>
    /// There are no level labels here, because no character lookup depends on a level counter; the
    /// pane shows price, button text and special text only.
    /// </summary>
    public Text character_bannerText, character_titleText, character_descText, character_priceText, character_buyButtonText, character_specialText;

    /// <summary>
    /// A single skinned renderer is reused for every character. Only its sharedMesh and material
    /// change from one preview to the next.
    /// </summary>
    public SkinnedMeshRenderer character_previewMeshRenderer;
    /// <summary>
    /// Mesh and material pairs, one for each character ID, chosen by character_apply3dPreview.
    /// </summary>
    public Mesh character_defaultMesh;
    public Material character_defaultMat;
    public Mesh character_defaultFemMesh;
    public Material character_defaultFemMat;
    public Mesh character_marieMesh;
    public Material character_marieMat;
    public Mesh character_basketballMesh;
    public Material character_basketballMat;
    public Mesh character_helmetMesh;
    public Material character_helmetMat;
    public Mesh character_germanMesh;
    public Material character_germanMat;
    public Mesh character_dimebagMesh;
    public Material character_dimebagMat;




    //POWERUPS
    public int ID_PWR_COINMULT = 0, ID_PWR_COINQUALITY = 1, ID_PWR_MAXHEALTH = 2, ID_PWR_DASH = 3, ID_PWR_INVUL = 4, ID_PWR_HEALTH = 5, ID_PWR_MAGNET = 6;
    //CHARACTERS
    public int ID_CHAR_DEFAULT = 100, ID_CHAR_DEFAULTFEMALE = 101, ID_CHAR_MARIE = 102, ID_CHAR_BASKETBALL = 103, ID_CHAR_HELMET = 104, ID_CHAR_GERMAN = 105, ID_CHAR_DIMEBAG = 106;



    //POWERUP SHOP GENERATE DETAIL PANE
    public void generatePowerupDetailPane(int itemID)
    {
        // Banner and title both get the name. For an unknown ID the text lookups return empty
        // strings, yet the method still records the ID and switches panes.
        powerup_bannerText.text = powerup_getName(itemID);
        powerup_titleText.text = powerup_getName(itemID);
        powerup_descText.text = powerup_getDesc(itemID);
        // The price is fetched twice, once to test it and once to format it; both calls read the
        // same Main counter. Any negative price counts as max level. Example: at multiplier level
        // 3 the price is 1550. With a comma as the culture's group separator, "#,##0" gives
        // "1,550", and the Replace turns it into "1.550". At level 6 the price is -1, so the label
        // reads "max level".
        if(powerup_getPrice(itemID) >= 0)
        { powerup_priceText.text = powerup_getPrice(itemID).ToString("#,##0").Replace(",","."); }
        else
        { powerup_priceText.text = "max level"; } //price will be -1 for max level
        // The button text, level counter and effect lines each read the same Main level counter
        // that the price used.
        powerup_buyButtonText.text = powerup_getBuyText(itemID);
        powerup_specialText.text = powerup_getSpecialText(itemID);
        powerup_thisLvlText.text = powerup_getThisLvlText(itemID);
        powerup_nextLvlText.text = powerup_getNextLvlText(itemID);
        // Preview lookup. An unknown ID leaves whichever model was shown before.
        powerup_apply3dPreview(itemID);
        // The holder keeps the shown ID after this method returns. It is the only record this
        // class leaves of which powerup the pane displays.
        powerup_itemIDholder.itemID = itemID;
        // The main pane is hidden, then the preview camera and detail pane are shown. This class
        // only switches in this direction and has no step that hides the detail pane again.
        powerup_MainPane.SetActive(false);
        powerup_PreviewCameraObject.SetActive(true);
        powerup_DetailPane.SetActive(true);
    }






    //CHARACTER SHOP GENERATE DETAIL PANE
    public void generateCharacterDetailPane(int charID)
    {
        // Same sequence as the powerup pane, without the level lines.
        character_bannerText.text = character_getName(charID);
        character_titleText.text = character_getName(charID);
        character_descText.text = character_getDesc(charID);
        // Only -1 is shown as "FREE". The default character and any unknown ID both return -1.
        // Example: with the default ID values, 103 gives 4500, which is formatted as "4,500" under
        // a comma-grouping culture and shown as "4.500".
        if (character_getPrice(charID) != -1) //EACH CHARACTER ONLY COSTS ONCE TO PURCHASE, ELSE ITS 'FREE' - SO -1 FREE
        { character_priceText.text = character_getPrice(charID).ToString("#,##0").Replace(",", "."); }
        else
        { character_priceText.text = "FREE"; } 
        // The button label depends on Main's unlock and equip flags, so it is the only character
        // label that can change between two calls with the same ID.
        character_buyButtonText.text = character_getBuyText(charID);
        character_specialText.text = character_getSpecialText(charID);
        // Unknown IDs leave the previous character model on the renderer.
        character_apply3dPreview(charID);
        // The recorded ID and the pane switching mirror the powerup pane.
        character_itemIDholder.itemID = charID;
        character_MainPane.SetActive(false);
        character_PreviewCameraObject.SetActive(true);
        character_DetailPane.SetActive(true);
    }







    //POWERUP GET NAME
    private string powerup_getName(int itemID)
    {
        // Each lookup compares against the ID fields, not literal numbers, so it follows any
        // values set in the Inspector. If two ID fields held the same value, the first matching
        // branch would win for both.
        if (itemID == ID_PWR_COINMULT)
        { return "Coin Multiplier"; }
        else if (itemID == ID_PWR_COINQUALITY)
        { return "Coin Upgrades"; }
        else if (itemID == ID_PWR_MAXHEALTH)
        { return "Maximum Health"; }
        else if (itemID == ID_PWR_DASH)
        { return "Dash"; }
        else if (itemID == ID_PWR_INVUL)
        { return "Invulnerability Powerup"; }
        else if (itemID == ID_PWR_HEALTH)
        { return "Health Powerup"; }
        else if (itemID == ID_PWR_MAGNET)
        { return "Magnet Powerup"; }
        // Unknown ID: an empty name, which leaves banner and title blank.
        return string.Empty;
    }

    //POWERUP GET DESC
    private string powerup_getDesc(int itemID)
    {
        // A fixed description for each powerup. It does not change with the level.
        if (itemID == ID_PWR_COINMULT)
        { return "On pickup this powerup will temporarily multiply all coins gathered!"; }
        else if (itemID == ID_PWR_COINQUALITY)
        { return "Unlock higher value coins and increase the chance of them appearing!"; }
        else if (itemID == ID_PWR_MAXHEALTH)
        { return "Increase your maximum health capacity to be able to take more hits and survive longer!"; }
        else if (itemID == ID_PWR_DASH)
        { return "Unlock dashing and be able to break crates and get coins from them by dashing through them!"; }
        else if (itemID == ID_PWR_INVUL)
        { return "Temporary invincibility! Pick this up and you will not take any damage for some time!"; }
        else if (itemID == ID_PWR_HEALTH)
        { return "Pick this up to regenerate 1 HP! Regenerates HP up to your Max HP only!"; }   
        else if (itemID == ID_PWR_MAGNET)
        { return "Pick this up to gain a magnetic aura and suck up coins around you automatically for some time!"; }
        // An unknown ID gives an empty description.
        return string.Empty;
    }


    //POWERUP GET PRICE PUBLIC
    public int powerup_getPrice(int itemID)
    {
        // Returns the price of the next purchase, based on the item's current level in Main. A
        // return of -1 means nothing is left to buy. An unknown ID also returns -1, so a caller
        // cannot tell the two cases apart.
        if (itemID == ID_PWR_COINMULT)
        {
            // The multiplier has six paid steps, levels 0 to 5, each about 2.5 times the last:
            // 100, 250, 625, 1550, 3850, 9600. Level 6, or any other value, returns -1.
            if (Main.PWRUP_MULT_LVL == 0) { return 100; }
            else if (Main.PWRUP_MULT_LVL == 1) { return 250; }
            else if (Main.PWRUP_MULT_LVL == 2) { return 625; }
            else if (Main.PWRUP_MULT_LVL == 3) { return 1550; }
            else if (Main.PWRUP_MULT_LVL == 4) { return 3850; }
            else if (Main.PWRUP_MULT_LVL == 5) { return 9600; }
            else { return -1; }
        }
        else if (itemID == ID_PWR_COINQUALITY)
        {
            // Coin quality has four paid steps, levels 0 to 3. Level 4 returns -1, and level 4 is
            // also the top entry of its text tables.
            if (Main.PWRUP_COINQUALITY_LVL == 0) { return 150; }
            else if (Main.PWRUP_COINQUALITY_LVL == 1) { return 375; }
            else if (Main.PWRUP_COINQUALITY_LVL == 2) { return 925; }
            else if (Main.PWRUP_COINQUALITY_LVL == 3) { return 2300; }
            else { return -1; }
        }
        else if (itemID == ID_PWR_MAXHEALTH)
        {
            // Max health has no price at level 0; its tables start at level 1. Level 1 buys level
            // 2 for 650, and level 2 buys level 3 for 1550. A level of 0 would return -1 and read
            // as max level.
            if (Main.PWRUP_MAXHEALTH_LVL == 1) { return 650; }
            else if (Main.PWRUP_MAXHEALTH_LVL == 2) { return 1550; }
            else { return -1; }
        }
        else if (itemID == ID_PWR_DASH)
        {
            // Dash is a single purchase of 150 at level 0. Any other level returns -1.
            if (Main.PWRUP_DASH_LVL == 0) { return 150; }
            else { return -1; }
        }
        else if (itemID == ID_PWR_INVUL)
        {
            // Invulnerability and magnet use identical six-step tables, from 50 up to 4600, so a
            // change to one leaves the other as it was.
            if (Main.PWRUP_INVUL_LVL == 0) { return 50; }
            else if (Main.PWRUP_INVUL_LVL == 1) { return 125; }
            else if (Main.PWRUP_INVUL_LVL == 2) { return 300; }
            else if (Main.PWRUP_INVUL_LVL == 3) { return 750; }
            else if (Main.PWRUP_INVUL_LVL == 4) { return 1850; }
            else if (Main.PWRUP_INVUL_LVL == 5) { return 4600; }
            else { return -1; }
        }
        else if (itemID == ID_PWR_HEALTH)
        {
            // Health restore has two steps, 375 then 925. Level 2 and above return -1.
            if (Main.PWRUP_HEALTH_LVL == 0) { return 375; }
            else if (Main.PWRUP_HEALTH_LVL == 1) { return 925; }
            else { return -1; }
        }
        else if (itemID == ID_PWR_MAGNET)
        {
            if (Main.PWRUP_MAGNET_LVL == 0) { return 50; }
            else if (Main.PWRUP_MAGNET_LVL == 1) { return 125; }
            else if (Main.PWRUP_MAGNET_LVL == 2) { return 300; }
            else if (Main.PWRUP_MAGNET_LVL == 3) { return 750; }
            else if (Main.PWRUP_MAGNET_LVL == 4) { return 1850; }
            else if (Main.PWRUP_MAGNET_LVL == 5) { return 4600; }
            else { return -1; }
        }

        // Reached only for an unknown ID.
        return -1;
    }


    //POWERUP BUTTON TEXT
    private string powerup_getBuyText(int itemID)
    {
        // The label compares the level in Main against Main's max-level constant. The price uses
        // the hard-coded tables above, and the two are not linked in code, so changing one leaves
        // the other unchanged.
        if (itemID == ID_PWR_COINMULT)
        {
            // Level 0 reads "Unlock", levels above 0 and below the max read "Level up", and the
            // max or anything above it reads "Max level reached".
            if (Main.PWRUP_MULT_LVL == 0) { return "Unlock"; }
            else if (Main.PWRUP_MULT_LVL < Main.PWRUP_MULT_MAX_LVL) { return "Level up"; }
            else { return "Max level reached"; }
        }
        else if (itemID == ID_PWR_COINQUALITY)
        {
            // Same three labels as the multiplier, checked against the coin-quality max.
            if (Main.PWRUP_COINQUALITY_LVL == 0) { return "Unlock"; }
            else if (Main.PWRUP_COINQUALITY_LVL < Main.PWRUP_COINQUALITY_MAX_LVL) { return "Level up"; }
            else { return "Max level reached"; }
        }
        else if (itemID == ID_PWR_MAXHEALTH)
        {
            // Level 0 is not singled out here, so any level below the max reads "Level up" and
            // this item never shows "Unlock".
            if (Main.PWRUP_MAXHEALTH_LVL < Main.PWRUP_MAXHEALTH_MAX_LVL) { return "Level up"; }
            else { return "Max level reached"; }
        }
        else if (itemID == ID_PWR_DASH)
        {
            // Dash has only two labels: anything below the max reads "Unlock", otherwise "Dashing
            // unlocked!".
            if (Main.PWRUP_DASH_LVL < Main.PWRUP_DASH_MAX_LVL) { return "Unlock"; }
            else { return "Dashing unlocked!"; }
        }
        else if (itemID == ID_PWR_INVUL)
        {
            // Same three labels, checked against the invulnerability max.
            if (Main.PWRUP_INVUL_LVL == 0) { return "Unlock"; }
            else if (Main.PWRUP_INVUL_LVL < Main.PWRUP_INVUL_MAX_LVL) { return "Level up"; }
            else { return "Max level reached"; }
        }
        else if (itemID == ID_PWR_HEALTH)
        {
            // Same three labels, checked against the health-restore max.
            if (Main.PWRUP_HEALTH_LVL == 0) { return "Unlock"; }
            else if (Main.PWRUP_HEALTH_LVL < Main.PWRUP_HEALTH_MAX_LVL) { return "Level up"; }
            else { return "Max level reached"; }
        }
        else if (itemID == ID_PWR_MAGNET)
        {
            // Same three labels, checked against the magnet max.
            if (Main.PWRUP_MAGNET_LVL == 0) { return "Unlock"; }
            else if (Main.PWRUP_MAGNET_LVL < Main.PWRUP_MAGNET_MAX_LVL) { return "Level up"; }
            else { return "Max level reached"; }
        }

        // An unknown ID gives an empty button label.
        return string.Empty;
    }


    //POWERUP SPECIAL TEXT
    private string powerup_getSpecialText(int itemID)
    {
        // A counter of the form "LVL: current/max". For example, if Main holds level 3 and a max
        // of 6, it reads "LVL: 3/6". Both numbers come straight from Main, not from the tables in
        // this class.
        if (itemID == ID_PWR_COINMULT)
        { return "LVL: " + Main.PWRUP_MULT_LVL + "/" + Main.PWRUP_MULT_MAX_LVL; }
        else if (itemID == ID_PWR_COINQUALITY)
        { return "LVL: " + Main.PWRUP_COINQUALITY_LVL + "/" + Main.PWRUP_COINQUALITY_MAX_LVL; }
        else if (itemID == ID_PWR_MAXHEALTH)
        { return "LVL: " + Main.PWRUP_MAXHEALTH_LVL + "/" + Main.PWRUP_MAXHEALTH_MAX_LVL; }
        else if (itemID == ID_PWR_DASH)
        { return "LVL: " + Main.PWRUP_DASH_LVL + "/" + Main.PWRUP_DASH_MAX_LVL; }
        else if (itemID == ID_PWR_INVUL)
        { return "LVL: " + Main.PWRUP_INVUL_LVL + "/" + Main.PWRUP_INVUL_MAX_LVL; }
        else if (itemID == ID_PWR_HEALTH)
        { return "LVL: " + Main.PWRUP_HEALTH_LVL + "/" + Main.PWRUP_HEALTH_MAX_LVL; }
        else if (itemID == ID_PWR_MAGNET)
        { return "LVL: " + Main.PWRUP_MAGNET_LVL + "/" + Main.PWRUP_MAGNET_MAX_LVL; }

        // An unknown ID gives an empty counter.
        return string.Empty;
    }







    //POWERUP CURRLVL TEXT
    private string powerup_getThisLvlText(int itemID)
    {
        // Effect text for the level already owned. Each table runs from level 0 (level 1 for max
        // health) to its top level. A level outside the table reads "Invalid lvl value", while an
        // unknown ID returns an empty string.
        if (itemID == ID_PWR_COINMULT)
        {
            // Level 5 raises the multiplier from x2 to x3 at the same 25 seconds, and level 6 only
            // lengthens it to 30 seconds.
            if (Main.PWRUP_MULT_LVL == 0) { return "This lvl: No bonus. Buy to unlock!"; }
            else if (Main.PWRUP_MULT_LVL == 1) { return "This lvl: Multiply coins gained x2 for 10 seconds"; }
            else if (Main.PWRUP_MULT_LVL == 2) { return "This lvl: Multiply coins gained x2 for 15 seconds"; }
            else if (Main.PWRUP_MULT_LVL == 3) { return "This lvl: Multiply coins gained x2 for 20 seconds"; }
            else if (Main.PWRUP_MULT_LVL == 4) { return "This lvl: Multiply coins gained x2 for 25 seconds"; }
            else if (Main.PWRUP_MULT_LVL == 5) { return "This lvl: Multiply coins gained x3 for 25 seconds"; }
            else if (Main.PWRUP_MULT_LVL == 6) { return "This lvl: Multiply coins gained x3 for 30 seconds"; }
            else { return "This lvl: Invalid lvl value"; }
        }
        else if (itemID == ID_PWR_COINQUALITY)
        {
            // The first three levels each add one coin tier, and level 4 raises the spawn rate
            // instead.
            if (Main.PWRUP_COINQUALITY_LVL == 0) { return "This lvl: No bonus. Buy to unlock!"; }
            else if (Main.PWRUP_COINQUALITY_LVL == 1) { return "This lvl: Lvl 2 coins unlocked!"; }
            else if (Main.PWRUP_COINQUALITY_LVL == 2) { return "This lvl: Lvl 2 and 3 coins unlocked!"; }
            else if (Main.PWRUP_COINQUALITY_LVL == 3) { return "This lvl: Lvl 2, 3 and 4 coins unlocked!"; }
            else if (Main.PWRUP_COINQUALITY_LVL == 4) { return "This lvl: Increased valuable coin spawnrate!"; }
            else { return "This lvl: Invalid lvl value"; }
        }
        else if (itemID == ID_PWR_MAXHEALTH)
        {
            // Starts at level 1, matching powerup_getPrice, which has no level 0 entry for max
            // health.
            if (Main.PWRUP_MAXHEALTH_LVL == 1) { return "This lvl: 1 HP Max Health"; }
            else if (Main.PWRUP_MAXHEALTH_LVL == 2) { return "This lvl: 2 HP Max Health"; }
            else if (Main.PWRUP_MAXHEALTH_LVL == 3) { return "This lvl: 3 HP Max Health"; }
            else { return "This lvl: Invalid lvl value"; }
        }
        else if (itemID == ID_PWR_DASH)
        {
            // Dash has two states, 0 and 1. Any other value falls through to the invalid text.
            if (Main.PWRUP_DASH_LVL == 0) { return "This lvl: Buy to unlock dashing!"; }
            else if (Main.PWRUP_DASH_LVL == 1) { return "This lvl: Dashing feature unlocked!"; }
            else { return "This lvl: Invalid lvl value"; }
        }
        else if (itemID == ID_PWR_INVUL)
        {
            // Invulnerability and magnet share the durations from 10 to 25 seconds. The magnet
            // also grows in size at levels 3 and 5.
            if (Main.PWRUP_INVUL_LVL == 0) { return "This lvl: No bonus. Buy to unlock!"; }
            else if (Main.PWRUP_INVUL_LVL == 1) { return "This lvl: Invulnerability for 10 seconds!"; }
            else if (Main.PWRUP_INVUL_LVL == 2) { return "This lvl: Invulnerability for 15 seconds!"; }
            else if (Main.PWRUP_INVUL_LVL == 3) { return "This lvl: Invulnerability for 17.5 seconds!"; }
            else if (Main.PWRUP_INVUL_LVL == 4) { return "This lvl: Invulnerability for 20 seconds!"; }
            else if (Main.PWRUP_INVUL_LVL == 5) { return "This lvl: Invulnerability for 22.5 seconds!"; }
            else if (Main.PWRUP_INVUL_LVL == 6) { return "This lvl: Invulnerability for 25 seconds!"; }
            else { return "This lvl: Invalid lvl value"; }
        }
        else if (itemID == ID_PWR_HEALTH)
        {
            // Health restore: level 1 unlocks the pickup and level 2 raises its spawn rate.
            if (Main.PWRUP_HEALTH_LVL == 0) { return "This lvl: No bonus. Buy to unlock!"; }
            else if (Main.PWRUP_HEALTH_LVL == 1) { return "This lvl: Unlocked Health Restore Powerup!"; }
            else if (Main.PWRUP_HEALTH_LVL == 2) { return "This lvl: Increased Health Restore Spawnrate!"; }
            else { return "This lvl: Invalid lvl value"; }
        }
        else if (itemID == ID_PWR_MAGNET)
        {
            if (Main.PWRUP_MAGNET_LVL == 0) { return "This lvl: No bonus. Buy to unlock!"; }
            else if (Main.PWRUP_MAGNET_LVL == 1) { return "This lvl: Small magnet for 10 seconds!"; }
            else if (Main.PWRUP_MAGNET_LVL == 2) { return "This lvl: Small magnet for 15 seconds!"; }
            else if (Main.PWRUP_MAGNET_LVL == 3) { return "This lvl: Medium magnet for 17.5 seconds!"; }
            else if (Main.PWRUP_MAGNET_LVL == 4) { return "This lvl: Medium magnet for 20 seconds!"; }
            else if (Main.PWRUP_MAGNET_LVL == 5) { return "This lvl: Big magnet for 22.5 seconds!"; }
            else if (Main.PWRUP_MAGNET_LVL == 6) { return "This lvl: Big magnet for 25 seconds!"; }
            else { return "This lvl: Invalid lvl value"; }
        }

        // An unknown ID gives an empty string.
        return string.Empty;
    }




    //POWERUP NEXTLVL TEXT
    private string powerup_getNextLvlText(int itemID)
    {
        // Each entry here equals the entry for the next level in powerup_getThisLvlText, so the
        // two tables are offset by one. Editing an effect means editing it in both places. The top
        // level reads "Max level reached! Congratulations!".
        if (itemID == ID_PWR_COINMULT)
        {
            // Example: at level 4 this shows x3 for 25 seconds, which is the same text
            // powerup_getThisLvlText gives at level 5.
            if (Main.PWRUP_MULT_LVL == 0) { return "Next lvl: Multiply coins gained x2 for 10 seconds"; }
            else if (Main.PWRUP_MULT_LVL == 1) { return "Next lvl: Multiply coins gained x2 for 15 seconds"; }
            else if (Main.PWRUP_MULT_LVL == 2) { return "Next lvl: Multiply coins gained x2 for 20 seconds"; }
            else if (Main.PWRUP_MULT_LVL == 3) { return "Next lvl: Multiply coins gained x2 for 25 seconds"; }
            else if (Main.PWRUP_MULT_LVL == 4) { return "Next lvl: Multiply coins gained x3 for 25 seconds"; }
            else if (Main.PWRUP_MULT_LVL == 5) { return "Next lvl: Multiply coins gained x3 for 30 seconds"; }
            else if (Main.PWRUP_MULT_LVL == 6) { return "Next lvl: Max level reached! Congratulations!"; }
            else { return "Next lvl: Invalid lvl value"; }
        }
        else if (itemID == ID_PWR_COINQUALITY)
        {
            // Level 4 is the top of the coin-quality table here and in the price table.
            if (Main.PWRUP_COINQUALITY_LVL == 0) { return "Next lvl: Lvl 2 coins unlocked!"; }
            else if (Main.PWRUP_COINQUALITY_LVL == 1) { return "Next lvl: Lvl 2 and 3 coins unlocked!"; }
            else if (Main.PWRUP_COINQUALITY_LVL == 2) { return "Next lvl: Lvl 2, 3 and 4 coins unlocked!"; }
            else if (Main.PWRUP_COINQUALITY_LVL == 3) { return "Next lvl: Increased valuable coin spawnrate!"; }
            else if (Main.PWRUP_COINQUALITY_LVL == 4) { return "Next lvl: Max level reached! Congratulations!"; }
            else { return "Next lvl: Invalid lvl value"; }
        }
        else if (itemID == ID_PWR_MAXHEALTH)
        {
            // Again starts at level 1, so level 0 falls through to "Invalid lvl value".
            if (Main.PWRUP_MAXHEALTH_LVL == 1) { return "Next lvl: 2 HP Max Health"; }
            else if (Main.PWRUP_MAXHEALTH_LVL == 2) { return "Next lvl: 3 HP Max Health"; }
            else if (Main.PWRUP_MAXHEALTH_LVL == 3) { return "Next lvl: Max level reached! Congratulations!"; }
            else { return "Next lvl: Invalid lvl value"; }
        }
        else if (itemID == ID_PWR_DASH)
        {
            // Dash offers one step, from 0 to 1.
            if (Main.PWRUP_DASH_LVL == 0) { return "Next lvl: Dashing feature unlocked!"; }
            else if (Main.PWRUP_DASH_LVL == 1) { return "Next lvl: Max level reached! Congratulations!"; }
            else { return "Next lvl: Invalid lvl value"; }
        }
        else if (itemID == ID_PWR_INVUL)
        {
            // Same offset as above: level n shows the duration that powerup_getThisLvlText gives
            // for level n+1.
            if (Main.PWRUP_INVUL_LVL == 0) { return "Next lvl: Invulnerability for 10 seconds!"; }
            else if (Main.PWRUP_INVUL_LVL == 1) { return "Next lvl: Invulnerability for 15 seconds!"; }
            else if (Main.PWRUP_INVUL_LVL == 2) { return "Next lvl: Invulnerability for 17.5 seconds!"; }
            else if (Main.PWRUP_INVUL_LVL == 3) { return "Next lvl: Invulnerability for 20 seconds!"; }
            else if (Main.PWRUP_INVUL_LVL == 4) { return "Next lvl: Invulnerability for 22.5 seconds!"; }
            else if (Main.PWRUP_INVUL_LVL == 5) { return "Next lvl: Invulnerability for 25 seconds!"; }
            else if (Main.PWRUP_INVUL_LVL == 6) { return "Next lvl: Max level reached! Congratulations!"; }
            else { return "Next lvl: Invalid lvl value"; }
        }
        else if (itemID == ID_PWR_HEALTH)
        {
            // Health restore tops out at level 2.
            if (Main.PWRUP_HEALTH_LVL == 0) { return "Next lvl: Unlocked Health Restore Powerup!"; }
            else if (Main.PWRUP_HEALTH_LVL == 1) { return "Next lvl: Increased Health Restore Spawnrate!"; }
            else if (Main.PWRUP_HEALTH_LVL == 2) { return "Next lvl: Max level reached! Congratulations!"; }
            else { return "Next lvl: Invalid lvl value"; }
        }
        else if (itemID == ID_PWR_MAGNET)
        {
            // Same offset and durations as invulnerability, plus the magnet size.
            if (Main.PWRUP_MAGNET_LVL == 0) { return "Next lvl: Small magnet for 10 seconds!"; }
            else if (Main.PWRUP_MAGNET_LVL == 1) { return "Next lvl: Small magnet for 15 seconds!"; }
            else if (Main.PWRUP_MAGNET_LVL == 2) { return "Next lvl: Medium magnet for 17.5 seconds!"; }
            else if (Main.PWRUP_MAGNET_LVL == 3) { return "Next lvl: Medium magnet for 20 seconds!"; }
            else if (Main.PWRUP_MAGNET_LVL == 4) { return "Next lvl: Big magnet for 22.5 seconds!"; }
            else if (Main.PWRUP_MAGNET_LVL == 5) { return "Next lvl: Big magnet for 25 seconds!"; }
            else if (Main.PWRUP_MAGNET_LVL == 6) { return "Next lvl: Max level reached! Congratulations!"; }
            else { return "Next lvl: Invalid lvl value"; }
        }

        // An unknown ID gives an empty string.
        return string.Empty;
    }







    //POWERUP 3DPREVIEW
    public void powerup_apply3dPreview(int itemID)
    {
        // Swaps the mesh and material on the single powerup preview object, using the pair
        // assigned in the Inspector for that ID. Unknown IDs change nothing, so the previous model
        // stays. It is public and does not touch any label or pane.
        if (itemID == ID_PWR_COINMULT)
        {
            // The mesh goes to the MeshFilter and the material to the MeshRenderer. Both are set
            // in every branch, so the preview never pairs one item's mesh with another item's
            // material.
            powerup_previewModel.mesh = powerup_coinMultMesh;
            powerup_previewMaterial.material = powerup_coinMultMat;
        }
        else if (itemID == ID_PWR_COINQUALITY)
        {
            powerup_previewModel.mesh = powerup_coinQualMesh;
            powerup_previewMaterial.material = powerup_coinQualMat;
        }
        else if (itemID == ID_PWR_MAXHEALTH)
        {
            powerup_previewModel.mesh = powerup_maxHealthMesh;
            powerup_previewMaterial.material = powerup_maxHealthMat;
        }
        else if (itemID == ID_PWR_DASH)
        {
            powerup_previewModel.mesh = powerup_dashMesh;
            powerup_previewMaterial.material = powerup_dashMat;
        }
        else if (itemID == ID_PWR_INVUL)
        {
            powerup_previewModel.mesh = powerup_invulMesh;
            powerup_previewMaterial.material = powerup_invulMat;
        }
        else if (itemID == ID_PWR_HEALTH)
        {
            powerup_previewModel.mesh = powerup_healthMesh;
            powerup_previewMaterial.material = powerup_healthMat;
        }
        else if (itemID == ID_PWR_MAGNET)
        {
            powerup_previewModel.mesh = powerup_magnetMesh;
            powerup_previewMaterial.material = powerup_magnetMat;
        }
    }










    //CHARACTER GET NAME
    private string character_getName(int charID)
    {
        // A name for each character ID. Unknown IDs give an empty name, leaving banner and title
        // blank.
        if (charID == ID_CHAR_DEFAULT)
        { return "Explorer Eric"; }
        else if (charID == ID_CHAR_DEFAULTFEMALE)
        { return "Adventurer Amanda"; }
        else if (charID == ID_CHAR_MARIE)
        { return "Magnificent Marie"; }
        else if (charID == ID_CHAR_BASKETBALL)
        { return "Basketballer Ben"; }
        else if (charID == ID_CHAR_HELMET)
        { return "Biker Bill"; }
        else if (charID == ID_CHAR_GERMAN)
        { return "German Gerhard"; }
        else if (charID == ID_CHAR_DIMEBAG)
        { return "Dollarbag Darrell"; }
        return string.Empty;
    }


    //CHARACTER GET DESC
    private string character_getDesc(int charID)
    {
        // A fixed description for each character. It does not depend on any state in Main.
        if (charID == ID_CHAR_DEFAULT)
        { return "Eric is not your average guy: He loves exploring, searching for treasure and amassing riches. He is your default character though."; }
        else if (charID == ID_CHAR_DEFAULTFEMALE)
        { return "Amanda is Erics girlfriend. Just like him she loves adventuring and exploring, they can be seen searching for treasure together often."; }
        else if (charID == ID_CHAR_MARIE)
        { return "A kind and beautiful girl. She has a big heart, but is unsure where exactly she belongs sometimes. This somehow led her to this place. As with anything though, she tries to do her best."; }
        else if (charID == ID_CHAR_BASKETBALL)
        { return "Just a second ago he was in the middle of an important match, suddenly he was here instead though. Ben is known for his great Basketball skills, but will those skills translate?"; }
        else if (charID == ID_CHAR_HELMET)
        { return "When Bill heard about the riches others amassed, he decided this place must be for him. He got on his bike and drove here. But is it really?"; }
        else if (charID == ID_CHAR_GERMAN)
        { return "Gerhard thought, that jumping over crates sounds like fun when he heard stories about it. He quickly became friends with Eric and Amanda and often tags along with them on their adventures."; }
        else if (charID == ID_CHAR_DIMEBAG)
        { return "Dollarbag Darrell, famous guitarist of the band Puntera! With the heart twice the size of Texas he came to rock... and rocked like no other."; }
        // An unknown ID gives an empty description.
        return string.Empty;
    }

    //CHARACTER GET PRICE PUBLIC
    public int character_getPrice(int charID)
    {
        // A fixed one-time price for each character, independent of Main's state. The default
        // character returns -1, which the pane shows as "FREE". Whether a character is already
        // owned shows only in the button text, so an owned character still displays its price.
        if (charID == ID_CHAR_DEFAULT)
        { return -1; }
        else if (charID == ID_CHAR_DEFAULTFEMALE)
        { return 1250; }
        else if (charID == ID_CHAR_MARIE)
        { return 2250; }
        else if (charID == ID_CHAR_BASKETBALL)
        { return 4500; }
        else if (charID == ID_CHAR_HELMET)
        { return 5500; }
        else if (charID == ID_CHAR_GERMAN)
        { return 6500; }
        else if (charID == ID_CHAR_DIMEBAG)
        { return 7500; }
        // An unknown ID also returns -1, so it would display as "FREE" as well.
        return -1;
    }

    //CHARACTER BUTTON TEXT
    private string character_getBuyText(int charID)
    {
        // The button label comes from two flags in Main for each character: unlocked and equipped.
        // Only the value 1 counts as set; any other value is treated as not unlocked or not
        // equipped.
        if (charID == ID_CHAR_DEFAULT)
        {
            // The equip flag is checked only once the character is unlocked, so a character
            // flagged as equipped but not unlocked still reads "Purchase". The default character
            // follows the same rule, even though its price shows as "FREE".
            if (Main.CHAR_DEFAULT_UNLOCKSTATE == 1)
            {
                // Example: unlock state 1 and equip state 0 give "Use this character".
                if (Main.CHAR_DEFAULT_EQUIPSTATE == 1) { return "Currently used"; }
                else { return "Use this character"; }
            }
            else
            { return "Purchase"; }
        }
        else if (charID == ID_CHAR_DEFAULTFEMALE)
        {
            // Same two-flag check for each of the remaining characters, each with its own pair of
            // Main fields.
            if (Main.CHAR_DEFAULTFEMALE_UNLOCKSTATE == 1)
            {
                if (Main.CHAR_DEFAULTFEMALE_EQUIPSTATE == 1) { return "Currently used"; }
                else { return "Use this character"; }
            }
            else
            { return "Purchase"; }
        }
        else if (charID == ID_CHAR_MARIE)
        {
            if (Main.CHAR_MARIE_UNLOCKSTATE == 1)
            {
                if (Main.CHAR_MARIE_EQUIPSTATE == 1) { return "Currently used"; }
                else { return "Use this character"; }
            }
            else
            { return "Purchase"; }
        }
        else if (charID == ID_CHAR_BASKETBALL)
        {
            if (Main.CHAR_BASKETBALL_UNLOCKSTATE == 1)
            {
                if (Main.CHAR_BASKETBALL_EQUIPSTATE == 1) { return "Currently used"; }
                else { return "Use this character"; }
            }
            else
            { return "Purchase"; }
        }
        else if (charID == ID_CHAR_HELMET)
        {
            if (Main.CHAR_HELMET_UNLOCKSTATE == 1)
            {
                if (Main.CHAR_HELMET_EQUIPSTATE == 1) { return "Currently used"; }
                else { return "Use this character"; }
            }
            else
            { return "Purchase"; }
        }
        else if (charID == ID_CHAR_GERMAN)
        {
            if (Main.CHAR_GERMAN_UNLOCKSTATE == 1)
            {
                if (Main.CHAR_GERMAN_EQUIPSTATE == 1) { return "Currently used"; }
                else { return "Use this character"; }
            }
            else
            { return "Purchase"; }
        }
        else if (charID == ID_CHAR_DIMEBAG)
        {
            if (Main.CHAR_DIMEBAG_UNLOCKSTATE == 1)
            {
                if (Main.CHAR_DIMEBAG_EQUIPSTATE == 1) { return "Currently used"; }
                else { return "Use this character"; }
            }
            else
            { return "Purchase"; }
        }
        // An unknown ID gives an error label instead of an empty string, unlike the name and
        // description lookups.
        return "Something went wrong!";
    }

    //CHARACTER SPECIAL TEXT
    private string character_getSpecialText(int charID)
    {
        // Returns only the ability text for the label; nothing here applies the ability.
        if (charID == ID_CHAR_DEFAULT)
        { return "Special: No special ability"; }
        else if (charID == ID_CHAR_DEFAULTFEMALE)
        { return "Special: No special ability"; }
        else if (charID == ID_CHAR_MARIE)
        { return "Special: Permanent Level 1 Magnet!"; }
        else if (charID == ID_CHAR_BASKETBALL)
        { return "Special: No special ability"; }
        else if (charID == ID_CHAR_HELMET)
        { return "Special: No special ability"; }
        else if (charID == ID_CHAR_GERMAN)
        { return "Special: Permanent Level 2 Magnet!"; }
        else if (charID == ID_CHAR_DIMEBAG)
        { return "Special: Permanent x2 Coin Multiplier!"; }
        // The same error label as the button text for an unknown ID.
        return "Something went wrong!";
    }


    //CHARACTER 3DPREVIEW
    public void character_apply3dPreview(int charID)
    {
        // Swaps the mesh and material on the single skinned preview renderer, using the pair
        // assigned in the Inspector for that ID. Unknown IDs leave the current model in place.
        if (charID == ID_CHAR_DEFAULT)
        {
            // The mesh and material are set as a pair in every branch, as in
            // powerup_apply3dPreview.
            character_previewMeshRenderer.sharedMesh = character_defaultMesh;
            character_previewMeshRenderer.material = character_defaultMat;
        }
        else if (charID == ID_CHAR_DEFAULTFEMALE)
        {
            character_previewMeshRenderer.sharedMesh = character_defaultFemMesh;
            character_previewMeshRenderer.material = character_defaultFemMat;
        }
        else if (charID == ID_CHAR_MARIE)
        {
            character_previewMeshRenderer.sharedMesh = character_marieMesh;
            character_previewMeshRenderer.material = character_marieMat;
        }
        else if (charID == ID_CHAR_BASKETBALL)
        {
            character_previewMeshRenderer.sharedMesh = character_basketballMesh;
            character_previewMeshRenderer.material = character_basketballMat;
        }
        else if (charID == ID_CHAR_HELMET)
        {
            character_previewMeshRenderer.sharedMesh = character_helmetMesh;
            character_previewMeshRenderer.material = character_helmetMat;
        }
        else if (charID == ID_CHAR_GERMAN)
        {
            character_previewMeshRenderer.sharedMesh = character_germanMesh;
            character_previewMeshRenderer.material = character_germanMat;
        }
        else if (charID == ID_CHAR_DIMEBAG)
        {
            character_previewMeshRenderer.sharedMesh = character_dimebagMesh;
            character_previewMeshRenderer.material = character_dimebagMat;
        }
    }

}
