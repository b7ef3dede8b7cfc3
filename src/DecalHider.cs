/*
 * Scales a decal by a random 1.1 to 1.4 and turns it at random about the vertical axis. It then
 * destroys the decal with a 91% chance, so roughly one decal in eleven stays.
 */
using UnityEngine;

public class DecalHider : MonoBehaviour {

	// Use this for initialization
	void Start () {
        float scale = Random.Range(1.1f, 1.4f);
        gameObject.transform.localScale = new Vector3(
            gameObject.transform.localScale.x * scale,
            gameObject.transform.localScale.y * scale,
            gameObject.transform.localScale.z * scale);

        float rotate = Random.Range(0.0f, 179.0f);
        gameObject.transform.Rotate(0.0f, rotate, 0.0f);

        if(Random.Range(0.0f, 1.0f) < 0.91f)
        {
            Destroy(gameObject);
        }
	}
}
