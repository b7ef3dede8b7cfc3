/*
 * At start, keeps highPoly with a 15% chance and lowPoly otherwise, activating the kept object and
 * destroying the other.
 */
using UnityEngine;

public class DecalSubstituter : MonoBehaviour {
    public GameObject highPoly;
    public GameObject lowPoly;


    void Start()
    {
        if(Random.Range(0.0f, 1.0f) < 0.15f)
        {
            highPoly.SetActive(true);
            Destroy(lowPoly);
        }
        else
        {
            lowPoly.SetActive(true);
            Destroy(highPoly);
        }
    }
}
