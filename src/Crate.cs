/*
 * Breaks a crate when the player touches it: hides the mesh, spawns a random shard set at its
 * center, and also spawns a coin while the player is dashing.
 */
using UnityEngine;

public class Crate : MonoBehaviour {

    public GameObject Coin00;
    public GameObject Shards00;
    public GameObject Shards01;
    public GameObject Shards02;

    void OnTriggerEnter (Collider other) {

        if (other.gameObject.tag == "Player") {
            gameObject.GetComponent<MeshRenderer>().enabled = false;

            if (Main.dashState == Main.DSH_STATE_DSH) {
                GameObject coin = (GameObject) Instantiate(Coin00);

                coin.transform.parent = gameObject.transform;
                coin.transform.localPosition = new Vector3(0, 0, 0);

                // Turning off the collider stops further trigger entries; without a dash it stays
                // on, so each new entry spawns another shard set.
                gameObject.GetComponent<BoxCollider>().enabled = false;
            }

            GameObject shards;
            // The integer range excludes its top, giving 0, 1 or 2, one value per shard prefab.
            int shardA = Random.Range(0, 3);
            if (shardA == 0) {
                shards = (GameObject) Instantiate(Shards00);
            }
            else if (shardA == 1) {
                shards = (GameObject) Instantiate(Shards01);
            }
            else {
                shards = (GameObject) Instantiate(Shards02);
            }
            shards.transform.parent = gameObject.transform;
            shards.transform.localPosition = new Vector3(0, 0, 0);
        }
    }
}
