/*
 * Keeps ten randomly chosen mountain prefabs in a scrolling background row. Start lays out the
 * row. While the game runs, Update moves each mountain by the world scroll speed and replaces any
 * that reach the despawn line with a new one placed behind the last. Outside the running state,
 * the static resetup flag makes Update rebuild the row.
 */
using System.Collections.Generic;
using UnityEngine;

public class MountainFactory : MonoBehaviour
{

    public GameObject mountain00;
    public GameObject mountain01;
    public GameObject mountain02;
    public GameObject mountain03;

    private List<GameObject> mountains = new List<GameObject>();
    private int maxMountains = 10;

    public static float MOUNTAIN_DESPAWN_X = -260f;
    public static float MOUNTAIN_DISTANCE_X = 60;
    public static bool resetup = false;

    GameObject instantiateRandMountain()
    {
        // Splits [0, 1] into quarters, so each of the four prefabs is picked about a quarter of
        // the time.
        float chance = UnityEngine.Random.Range(0f, 1f);
        if (chance <= 0.25f)
        {
            return Instantiate(mountain00);
        }
        else if (chance <= 0.5f)
        {
            return Instantiate(mountain01);
        }
        else if (chance <= 0.75f)
        {
            return Instantiate(mountain02);
        }
        else
        {
            return Instantiate(mountain03);
        }
    }

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < maxMountains; i++)
        {
            GameObject mountainGO = instantiateRandMountain();
            // Mountain i starts at x = -260 + 60·i plus up to 15, so the ten span about -260 to
            // 295; y lies in 22 to 37 and z in 150 to 240.
            mountainGO.transform.localPosition = new Vector3(MOUNTAIN_DESPAWN_X + MOUNTAIN_DISTANCE_X * i + UnityEngine.Random.Range(0f, 15f), 22 + UnityEngine.Random.Range(0f, 15f), 200 + UnityEngine.Random.Range(-50f, 40f));
            mountains.Add(mountainGO);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Main.GAMESTATE == Main.GAMESTATE_RUNNING)
        {
            for (int i = 0; i < mountains.Count; i++)
            {
                mountains[i].transform.Translate(Main.WORLD_SCROLL_SPEED, 0f, 0f);
                if (mountains[i].transform.localPosition.x <= MOUNTAIN_DESPAWN_X)
                {
                    Destroy(mountains[i]);
                    mountains.RemoveAt(i);
                    // Steps back so the element shifted into slot i is still checked this frame.
                    i--;
                    GameObject mountainGO = instantiateRandMountain();
                    // Placed 60 to 75 units past whichever mountain is now last in the list.
                    mountainGO.transform.localPosition = new Vector3(mountains[mountains.Count-1].transform.localPosition.x + MOUNTAIN_DISTANCE_X + UnityEngine.Random.Range(0f, 15f), 22 + UnityEngine.Random.Range(0f, 15f), 200 + UnityEngine.Random.Range(-50f, 40f));
                    mountains.Add(mountainGO);
                }
            }
        }
        else if (resetup)
        {
            // Clears the flag after rebuilding, so each request rebuilds the row once.
            resetupMountains();
            resetup = false;
        }
    }

    void resetupMountains()
    {
        for (int i = 0; i < mountains.Count; i++)
        {
            Destroy(mountains[i]);
        }
        mountains.Clear();
        for (int i = 0; i < maxMountains; i++)
        {
            GameObject mountainGO = instantiateRandMountain();
            mountainGO.transform.localPosition = new Vector3(MOUNTAIN_DESPAWN_X + MOUNTAIN_DISTANCE_X * i + UnityEngine.Random.Range(0f, 15f), 22 + UnityEngine.Random.Range(0f, 15f), 200 + UnityEngine.Random.Range(-50f, 40f));
            mountains.Add(mountainGO);
        }
    }
}
