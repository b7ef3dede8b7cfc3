/*
 * Plays the menu-to-game transition on the starting platform, then scrolls the platform with the
 * world. Update works as a state machine keyed on Main.GAMESTATE. On startup it breaks the crate
 * into shards, drops the player for a fixed number of frames, then switches the game to running.
 * On returning to the menu it puts back the saved positions and the crate.
 */
using UnityEngine;

public class MenuCratePlatform : MonoBehaviour {

    public GameObject Shards00;
    public GameObject Crate;
    public GameObject Player;

    /// <summary>
    /// Captured in Start so the menu branch can put the platform and player back where they began.
    /// </summary>
    private Vector3 initialTransform;
    private Vector3 initialPlayerTransform;

    private bool readyToStart = true;
    private bool gameStarted = false;

    /// <summary>
    /// The player drops 0.116 units per Update for 15 frames, 1.74 units in total.
    /// </summary>
    private int fallFrameAmt = 15;
    private int fallFrameCount = 0;

    private GameObject initedShards;

	// Use this for initialization
	void Start () {

        initialTransform = gameObject.transform.localPosition;
        initialPlayerTransform = Player.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {

        if (Main.GAMESTATE == Main.GAMESTATE_STARTUP && readyToStart)
        {
            GameObject shardsGO = Instantiate(Shards00) as GameObject;
            shardsGO.transform.parent = gameObject.transform;
            shardsGO.transform.localPosition = new Vector3(0, 0, 0);
            initedShards = shardsGO;
            Crate.SetActive(false);
            readyToStart = false;
            Main.mainCharAnimDelegate.SetInteger("state", 12);
        }
        else if (Main.GAMESTATE == Main.GAMESTATE_STARTUP && !readyToStart && fallFrameCount < fallFrameAmt && !gameStarted)
        {
            Player.transform.localPosition = new Vector3(Player.transform.localPosition.x, Player.transform.localPosition.y - 0.116f, Player.transform.localPosition.z);
            fallFrameCount++;
        }
        else if (Main.GAMESTATE == Main.GAMESTATE_STARTUP && !readyToStart && !gameStarted)
        {
            Main.GAMESTATE = Main.GAMESTATE_RUNNING;
            Main.mainCharAnimDelegate.SetInteger("state", 0);
            gameStarted = true;
        }
        else if (Main.GAMESTATE == Main.GAMESTATE_MENU)
        {
            readyToStart = true;
            gameStarted = false;
            gameObject.transform.localPosition = initialTransform;
            Player.transform.localPosition = initialPlayerTransform;
            Crate.SetActive(true);
            fallFrameCount = 0;
            Main.mainCharAnimDelegate.SetInteger("state", -1);
            Destroy(initedShards);
        }
        else
        {
            // Reached while running and in any other state, moving the platform by the world
            // scroll speed each frame.
            gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x + Main.WORLD_SCROLL_SPEED, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
        }
	}
}
