using UnityEngine;

public class CrateShard :  MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        //Give each crate shard a random force for hit-reaction
        var s = GetComponent<Rigidbody>();
        // The y force is never upward (0 to -50), so shards only get pushed down or sideways.
        s.AddForce(Random.Range(-150.0f, 150.0f), Random.Range(0.0f, -50.0f), Random.Range(-75.0f, 75.0f));
    }
	
	// Update is called once per frame
	void Update ()
    {
	}
}
