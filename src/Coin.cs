/*
 * Makes a coin fly into the player after contact: a trigger hit sets a flag, and each frame after
 * that moves the coin toward the player object chosen by Main.is1610, destroying the coin once it
 * reaches that position.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

    private float stepSize = -(Main.WORLD_SCROLL_SPEED * 2.5f);
    private GameObject Player43 = Main.p43delegate;
    private GameObject Player1610 = Main.p1610delegate;
    
    private bool hasHitPlayer = false;

    public int coinValue;

	void Start () {

        // Recomputed here because field initializers run when the component is constructed, so
        // Start picks up the scroll speed current at that time.
        stepSize = -(Main.WORLD_SCROLL_SPEED * 2.5f);
	}
	
	void Update () {

        if (hasHitPlayer) {
            if (Main.is1610) {
                gameObject.transform.position = Vector3.MoveTowards(transform.position, Player1610.transform.position, stepSize);
                if (transform.position == Player1610.transform.position) {
                    Destroy(gameObject);
                }
            }
            else {
                gameObject.transform.position = Vector3.MoveTowards(transform.position, Player43.transform.position, stepSize);
                if (transform.position == Player43.transform.position) {
                    Destroy(gameObject);
                }
            }
        }
	}

    void OnTriggerEnter (Collider other) {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "PlayerMagnet") {
            hasHitPlayer = true;
        }
    }
}
