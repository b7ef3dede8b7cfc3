/*
 * Builds a staged scene, takes a screenshot of it and hands the result to a share action. Enabling
 * the object turns Setup1610 on and Setup43 off, moves Character1610 into the ScreenshotTransform
 * pose, sets Main.GAMESTATE to 999 after saving the old value, and picks a random PromoText
 * caption. A coroutine then waits for the frame to render. It either opens a Twitter or Facebook
 * web share link, or captures the screen to a PNG and shares it through NativeShare.
 * screenshotTaken then restores the game state and deactivates the object, and the resulting
 * OnDisable puts the character, menuCrate and both setups back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class ShareScreenshotSetup : MonoBehaviour
{
    public GameObject Setup1610;
    public GameObject Setup43;
    public GameObject Character1610;
    public GameObject menuCrate;
    public Text PromoText;
    /// <summary>
    /// Active flags of the two setups, recorded on enable so that OnDisable can restore them.
    /// </summary>
    bool state1610 = true;
    bool state43 = true;

    /// <summary>
    /// ScreenshotTransform supplies the pose for the shot. defaultTransform serves as storage for
    /// the character's previous pose, so its own local position and rotation are overwritten on
    /// each enable.
    /// </summary>
    public Transform ScreenshotTransform;
    public Transform defaultTransform;
    /// <summary>
    /// Activated when the share flow ends, just before this object deactivates itself.
    /// </summary>
    public GameObject toReturnTo;

    /// <summary>
    /// Compared only against SHARETYPE_TWITTER and SHARETYPE_FACEBOOK. Any other value skips both
    /// web-link branches and goes straight to the screenshot share. These are public fields, so
    /// their values can come from the inspector.
    /// </summary>
    public int shareType;
    public int SHARETYPE_TWITTER = 1;
    public int SHARETYPE_FACEBOOK = 2;
    public int SHARETYPE_ALL;

    /// <summary>
    /// If it equals SHARECONTENTTYPE_DEFAULT (initially 0), captions use the high score and
    /// all-time coins. Any other value uses the current round's score or coins.
    /// </summary>
    public int shareContentType;
    public int SHARECONTENTTYPE_DEFAULT;
    public int SHARECONTENTTYPE_CURRGAMESCORE = 1;

    /// <summary>
    /// Holds Main.GAMESTATE while it is parked at 999, so screenshotTaken can put it back.
    /// </summary>
    int tempGamestateHolder;

    /// <summary>
    /// Set to true at the start of each share. It is cleared when a web link is opened instead,
    /// which skips capturing the screen.
    /// </summary>
    bool doPostIntent = true;

    void OnEnable()
    {
        // Read before the setups are forced on and off below; otherwise OnDisable would restore
        // the forced values.
        state1610 = Setup1610.activeSelf;
        state43 = Setup43.activeSelf;

        Setup1610.SetActive(true);
        Character1610.SetActive(true);
        Setup43.SetActive(false);
        menuCrate.SetActive(false);

        // Saved before overwriting, so the value in place before sharing is the one restored.
        tempGamestateHolder = Main.GAMESTATE;
        Main.GAMESTATE = 999;

        // The current pose must be copied out before the next two lines move the character, or the
        // original pose is lost for OnDisable.
        defaultTransform.localPosition = Character1610.transform.localPosition;
        defaultTransform.localRotation = Character1610.transform.localRotation;

        Character1610.transform.localPosition = ScreenshotTransform.localPosition;
        Character1610.transform.localRotation = ScreenshotTransform.localRotation;

        // The integer Range excludes its upper bound, so randomNum is 0 to 99 and each threshold
        // below is a percentage.
        int randomNum = Random.Range(0, 100);

        // Default captions are weighted 16, 16, 16, 16, 18 and 18 percent. For example, 70 fails
        // every test below 64 and passes < 82.
        if(shareContentType == SHARECONTENTTYPE_DEFAULT)
        {
            if (randomNum < 16)
            {
                // "#,##0" groups thousands with the culture's separator, and Replace turns commas
                // into dots. Under a comma culture, 1234567 becomes "1,234,567" and then
                // "1.234.567"; 0 stays "0".
                PromoText.text = "Avoid obstacles and collect coins!\nMy highscore:\n" + Main.PlayerHighScore.ToString("#,##0").Replace(",", ".") + "\nTotal coins collected:\n" + Main.PlayerWealthAllTime.ToString("#,##0").Replace(",", ".") + "\nTry to beat my scores!";
            }
            else if (randomNum < 32)
            {
                PromoText.text = "Jump over crates and amass huge riches!\nMy highscore:\n" + Main.PlayerHighScore.ToString("#,##0").Replace(",", ".") + "\nTotal coins collected:\n" + Main.PlayerWealthAllTime.ToString("#,##0").Replace(",", ".") + "\nCan you get more coins than me?";
            }
            else if (randomNum < 48)
            {
                PromoText.text = "After dodging many crates, I managed to achieve a highscore of:\n" + Main.PlayerHighScore.ToString("#,##0").Replace(",", ".") + "\nI also collected " + Main.PlayerWealthAllTime.ToString("#,##0").Replace(",", ".") + " coins\n\nCan you beat my highscore?";
            }
            else if (randomNum < 64)
            {
                PromoText.text = "In total, I collected " + Main.PlayerWealthAllTime.ToString("#,##0").Replace(",", ".") + " coins! That was challenging and very fun!\n\nCan you get more and beat my scores?";
            }
            else if (randomNum < 82)
            {
                PromoText.text = "Unlock cool characters like this one in this cool endless runner!\n\nHours of fun ahead completing daily challenges and competing with friends for high scores!";
            }
            else
            {
                PromoText.text = "Dodge obstacles, collect coins or compete with your friends over who will get the higher scores on the leaderboards!\n\nHours of fun ahead, download now!";
            }
        }
        else
        {
            // Round captions split into four equal 25 percent bands: 0–24, 25–49, 50–74 and 75–99.
            if (randomNum < 25)
            {
                PromoText.text = "I just managed to get a score of " + Main.PlayerScore.ToString("#,##0").Replace(",", ".") + " in this cool endless runner!\n\nGive it a try yourself, it's really fun!";
            }
            else if (randomNum < 50)
            {
                PromoText.text = "Can you beat my score of " + Main.PlayerScore.ToString("#,##0").Replace(",", ".") + ", which I just got in this cool endless runner?\n\nTry it and find out!";
            }
            else if (randomNum < 75)
            {
                PromoText.text = "This endless runner app is really fun!\nI just got a score of " + Main.PlayerScore.ToString("#,##0").Replace(",", ".") + " points!\nDo you have what it takes to beat me?";
            }
            else
            {
                PromoText.text = "Dodging obstacles in this app is really fun!\nI just got a score of " + Main.PlayerScore.ToString("#,##0").Replace(",", ".") + " points!\nCan you beat that?";
            }
        }

        // Started last so that the caption and pose are already in place when the coroutine
        // captures the frame.
        StartCoroutine(TakeScreenshotAndShare());
    }
    /// <summary>
    /// Undoes OnEnable. This runs when screenshotTaken deactivates the object, and also on any
    /// other disable.
    /// </summary>
    void OnDisable()
    {
        Character1610.transform.localPosition = defaultTransform.localPosition;
        Character1610.transform.localRotation = defaultTransform.localRotation;
        menuCrate.SetActive(true);

        Setup1610.SetActive(state1610);
        Setup43.SetActive(state43);
    }

    IEnumerator TakeScreenshotAndShare()
    {
        // Waiting for the end of the frame ensures that ReadPixels sees a fully rendered frame
        // containing the new caption and pose.
        yield return new WaitForEndOfFrame();

        // Reset on each run so that a previous web-link share cannot suppress this one.
        doPostIntent = true;

        // Created before the branches so the Twitter path can set its target. The same instance is
        // used later for the file share.
        NativeShare ns = new NativeShare();
        if(shareType == SHARETYPE_TWITTER)
        {
            // When the Android app with this package is installed, the screenshot is shared to it.
            // Otherwise the web intent link opens and no screenshot is taken.
            if (NativeShare.TargetExists("com.twitter.android"))
                ns.SetTarget("com.twitter.android");
            else
            {
                doPostIntent = false;

                string encodedURL1 = "https://twitter.com/intent/tweet?text=I%20managed%20to%20collect%20a%20total%20of%20";
                string encodedURL2 = "%20coins%20in%20this%20awesome%20app!%20Can%20you%20get%20more%3F%0AIt%27s%20really%20fun%2C%20you%20should%20try%20it!%20%23forestrun%20%23indiegame%20%23endlessrunner&url=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.quanorio.endlessrunner";

                // The default ToString has no grouping. Only spaces and dots are escaped for the
                // query string, and any other character is inserted as is.
                string coinString = Main.PlayerWealthAllTime.ToString();
                coinString = coinString.Replace(" ", "%20");
                coinString = coinString.Replace(".", "%2E");

                string encodedURL = encodedURL1 + coinString + encodedURL2;
                Application.OpenURL(encodedURL);
            }
        }

        // The Facebook path always opens a web link and never shares the screenshot.
        if (shareType == SHARETYPE_FACEBOOK)
        {
            doPostIntent = false;

            // A fresh roll, split 45, 45 and 10 percent: 0–44, 45–89 and 90–99.
            int randomNum = Random.Range(0, 100);

            if (shareContentType == SHARECONTENTTYPE_DEFAULT)
            {
                if (randomNum < 45)
                {
                    string encodedURL1 = "https://www.facebook.com/sharer.php?u=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.quanorio.endlessrunner&quote=I%20managed%20to%20get%20a%20highscore%20of%20";
                    string encodedURL2 = "%20points%20in%20this%20awesome%20app!%20Can%20you%20get%20a%20better%20score%3F%0AIt%27s%20really%20fun%2C%20you%20should%20try%20it!%20%23forestrun%20%23indiegame%20%23endlessrunner";

                    // Escaped the same way as the Twitter coin count before being spliced between
                    // the two URL parts.
                    string scoreString = Main.PlayerHighScore.ToString();
                    scoreString = scoreString.Replace(" ", "%20");
                    scoreString = scoreString.Replace(".", "%2E");

                    string encodedURL = encodedURL1 + scoreString + encodedURL2;
                    Application.OpenURL(encodedURL);
                }
                else if (randomNum < 90)
                {
                    string encodedURL1 = "https://www.facebook.com/sharer.php?u=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.quanorio.endlessrunner&quote=I%20managed%20to%20collect%20a%20total%20of%20";
                    string encodedURL2 = "%20coins%20in%20this%20awesome%20app!%20Can%20you%20get%20more%3F%0AIt%27s%20really%20fun%2C%20you%20should%20try%20it!%20%23forestrun%20%23indiegame%20%23endlessrunner";

                    string coinString = Main.PlayerWealthAllTime.ToString();
                    coinString = coinString.Replace(" ", "%20");
                    coinString = coinString.Replace(".", "%2E");

                    string encodedURL = encodedURL1 + coinString + encodedURL2;
                    Application.OpenURL(encodedURL);
                }
                else
                {
                    string encodedURL1 = "https://www.facebook.com/sharer.php?u=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.quanorio.endlessrunner&quote=I%20managed%20to%20collect%20a%20total%20of%20";
                    string encodedURL2 = "%20coins%20in%20this%20awesome%20endless%20runner%20app!%20Can%20you%20get%20more%3F%0AIt%27s%20really%20fun%2C%20you%20should%20try%20it!%20Avoid%20obstacles%2C%20collect%20coins%20and%20try%20to%20beat%20my%20score!%20%23forestrun%20%23indiegame%20%23endlessrunner";

                    string coinString = Main.PlayerWealthAllTime.ToString();
                    coinString = coinString.Replace(" ", "%20");
                    coinString = coinString.Replace(".", "%2E");

                    string encodedURL = encodedURL1 + coinString + encodedURL2;
                    Application.OpenURL(encodedURL);
                }
            }
            else
            {
                // The round variant draws on PlayerScore for the first two bands and on
                // PlayerWealthCurrGame for the last 10 percent.
                if (randomNum < 45)
                {
                    string encodedURL1 = "https://www.facebook.com/sharer.php?u=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.quanorio.endlessrunner&quote=I%20managed%20to%20get%20a%20score%20of%20";
                    string encodedURL2 = "%20points%20in%20this%20awesome%20app!%20Can%20you%20get%20a%20better%20score%3F%0AIt%27s%20really%20fun%2C%20you%20should%20try%20it!%20%23forestrun%20%23indiegame%20%23endlessrunner";

                    string scoreString = Main.PlayerScore.ToString();
                    scoreString = scoreString.Replace(" ", "%20");
                    scoreString = scoreString.Replace(".", "%2E");

                    string encodedURL = encodedURL1 + scoreString + encodedURL2;
                    Application.OpenURL(encodedURL);
                }
                else if (randomNum < 90)
                {
                    string encodedURL1 = "https://www.facebook.com/sharer.php?u=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.quanorio.endlessrunner&quote=I%20just%20got%20a%20score%20of%20";
                    string encodedURL2 = "%20points%20in%20this%20endless%20runner!%20Can%20you%20get%20more%3F%0AIt%27s%20really%20fun%2C%20you%20should%20try%20it!%20%23forestrun%20%23indiegame%20%23endlessrunner";

                    string scoreString = Main.PlayerScore.ToString();
                    scoreString = scoreString.Replace(" ", "%20");
                    scoreString = scoreString.Replace(".", "%2E");

                    string encodedURL = encodedURL1 + scoreString + encodedURL2;
                    Application.OpenURL(encodedURL);
                }
                else
                {
                    string encodedURL1 = "https://www.facebook.com/sharer.php?u=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.quanorio.endlessrunner&quote=In%20the%20last%20round%20I%20played%2C%20I%20collected%20";
                    string encodedURL2 = "%20coins%20in%20this%20awesome%20endless%20runner!%20Can%20you%20get%20more%3F%0AIt%27s%20really%20fun%2C%20you%20should%20try%20it!%20Avoid%20obstacles%2C%20collect%20coins%20and%20try%20to%20beat%20my%20score!%20%23forestrun%20%23indiegame%20%23endlessrunner";

                    string coinString = Main.PlayerWealthCurrGame.ToString();
                    coinString = coinString.Replace(" ", "%20");
                    coinString = coinString.Replace(".", "%2E");

                    string encodedURL = encodedURL1 + coinString + encodedURL2;
                    Application.OpenURL(encodedURL);
                }
            }
        }
        
        // True only for the Twitter-app target or for a shareType that matches neither service.
        if(doPostIntent == true)
        {
            // The texture matches the screen size, uses RGB24 without an alpha channel, and has no
            // mipmaps. ReadPixels copies the whole screen from the active render target, and Apply
            // uploads the pixels.
            Texture2D textureToSave = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
            textureToSave.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            textureToSave.Apply();

            // The file name is fixed in the temporary cache, so each share overwrites the previous
            // file.
            string filePath = Path.Combine(Application.temporaryCachePath, "share.png");
            File.WriteAllBytes(filePath, textureToSave.EncodeToPNG());  // save the Texture as PNG at the specified location
            // The PNG bytes are already written, so the texture can be released right away.
            Destroy(textureToSave);

            // Another roll with four 25 percent bands. Values are concatenated with their default
            // ToString, so these captions carry no thousands separators.
            int randomNum = Random.Range(0, 100);
            if (shareContentType == SHARECONTENTTYPE_DEFAULT)
            {
                if (randomNum < 25)
                {
                    ns.AddFile(filePath).SetSubject("Check this awesome app out!").SetText("I managed to collect a total of " + Main.PlayerWealthAllTime + " coins in this awesome app! Can you get more? #forestrun #indiegame #endlessrunner\r\n It's really fun, you should try it: https://play.google.com/store/apps/details?id=com.quanorio.endlessrunner").Share();
                }
                else if (randomNum < 50)
                {
                    ns.AddFile(filePath).SetSubject("This is a great app!").SetText("After avoiding many obstacles, I managed to get a highscore of " + Main.PlayerHighScore + " points in this awesome app! Can you beat me? #forestrun #indiegame #endlessrunner\r\nIt's really fun, you should try it: https://play.google.com/store/apps/details?id=com.quanorio.endlessrunner").Share();
                }
                else if (randomNum < 75)
                {
                    ns.AddFile(filePath).SetSubject("Look at this cool endless running app!").SetText("After running and running and running... I managed to get a highscore of " + Main.PlayerHighScore + " points in this awesome endless runner app! Can you beat me? #forestrun #indiegame #endlessrunner\r\nIt's really fun, you should try it: https://play.google.com/store/apps/details?id=com.quanorio.endlessrunner").Share();
                }
                else
                {
                    ns.AddFile(filePath).SetSubject("A cool endless runner app!").SetText("After running and running and running... I managed to collect a total of " + Main.PlayerWealthAllTime + " coins in this awesome endless runner app! Can you beat me? #forestrun #indiegame #endlessrunner\r\nIt's really fun, you should try it: https://play.google.com/store/apps/details?id=com.quanorio.endlessrunner").Share();
                }
            }
            else
            {
                if (randomNum < 25)
                {
                    ns.AddFile(filePath).SetSubject("Check this awesome app out!").SetText("In the last round, I managed to collect " + Main.PlayerWealthCurrGame + " coins in this awesome endless runner! Can you get more? #forestrun #indiegame #endlessrunner\r\n It's really fun, you should try it: https://play.google.com/store/apps/details?id=com.quanorio.endlessrunner").Share();
                }
                else if (randomNum < 50)
                {
                    ns.AddFile(filePath).SetSubject("This is a great app!").SetText("I managed to get a score of " + Main.PlayerScore + " points in this awesome app! Can you beat me? #forestrun #indiegame #endlessrunner\r\nIt's really fun, you should try it: https://play.google.com/store/apps/details?id=com.quanorio.endlessrunner").Share();
                }
                else if (randomNum < 75)
                {
                    ns.AddFile(filePath).SetSubject("Look at this cool endless running app!").SetText("I scored " + Main.PlayerScore + " points in my latest attempt in this cool endless runner! Can you beat me? #forestrun #indiegame #endlessrunner\r\nIt's really fun, you should try it: https://play.google.com/store/apps/details?id=com.quanorio.endlessrunner").Share();
                }
                else
                {
                    ns.AddFile(filePath).SetSubject("A cool endless runner app!").SetText("I collected " + Main.PlayerWealthCurrGame + " coins in my latest attempt in this cool endless runner! Can you beat me? #forestrun #indiegame #endlessrunner\r\nIt's really fun, you should try it: https://play.google.com/store/apps/details?id=com.quanorio.endlessrunner").Share();
                }
            }
        }
        
        // Reached on every path, including after a web link has opened, so the scene is always
        // restored.
        screenshotTaken();
    }

    /// <summary>
    /// Restores the game state first, then shows toReturnTo, and finally deactivates this object,
    /// which triggers OnDisable. Deactivating also stops this object's coroutines, but the caller
    /// is already on its last statement.
    /// </summary>
    void screenshotTaken()
    {
        Main.GAMESTATE = tempGamestateHolder;
        toReturnTo.SetActive(true);
        gameObject.SetActive(false);
    }
}
