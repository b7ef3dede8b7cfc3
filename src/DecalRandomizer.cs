/*
 * Varies each decal at start: scales it by a random factor from 1.1 to 1.4 and turns it a random 0
 * to 179 degrees about the Y axis.
 */
using UnityEngine;

public class DecalRandomizer : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        float scale = Random.Range(1.1f, 1.4f);
        transform.localScale = new Vector3(
            transform.localScale.x * scale,
            transform.localScale.y * scale,
            transform.localScale.z * scale);

        float rotate = Random.Range(0.0f, 179.0f);
        gameObject.transform.Rotate(0.0f, rotate, 0.0f);
    }
}
