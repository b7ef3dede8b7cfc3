/*
 * When the player enters this platform's trigger, the mesh is hidden and a shard effect is spawned
 * in its place.
 */
using UnityEngine;

public class Platform : MonoBehaviour {
	public GameObject Shards00;
	
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player") {
			GetComponent<MeshRenderer>().enabled = false;
			GameObject shardsGO = GameObject.Instantiate(Shards00);
			// The shards are parented first so that the zero local position puts them at the
			// platform's own origin.
			shardsGO.transform.parent = gameObject.transform;
			shardsGO.transform.localPosition = new Vector3(0, 0, 0);
		}
	}
}
