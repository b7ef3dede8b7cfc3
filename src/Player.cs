/*
 * Turns each trigger contact on the player into changes to the shared Main state, telling contacts
 * apart only by the other object's tag. Obstacles either cost health or just break. Coins add
 * wealth and score. Powerups set frame counters and advance both daily challenges. Health pickups
 * restore a point. Unknown tags do nothing. When health runs out, a game-over path plays a sound,
 * pauses the game, shows the overlay, resets state and may show an interstitial.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public GameObject GameOverOverlay;
	
	public AudioSource coinPickupSound;
	public AudioSource speedPowerupPickupSound;
	public AudioSource powerupSound;
	public AudioSource damageTakenSound;
	public AudioSource crateBreakSound;
	public AudioSource gameOverSound;
	
	void Start () {
		
	}
	
	void OnTriggerEnter (Collider other) {
		// The player's own colliders and its magnet collider are skipped, so these never count as
		// pickups or hits.
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "PlayerMagnet") {
			// ignore
		} else if (other.gameObject.tag == "Obstacle") {
			// Damage needs both no invulnerability frames left and not dashing. If either fails,
			// the contact falls to the crate-break branch instead.
			if (Main.PWRUP_INVUL_FRAMES <= 0 && Main.dashState != Main.DSH_STATE_DSH) {
				// hit obstacle
				damageTakenSound.Play();
				Main.PlayerHealth--;
				// Each hit grants a fresh block of invulnerability frames. Until they count down,
				// further obstacle contacts only break crates.
				Main.PWRUP_INVUL_FRAMES = Main.PWRUP_INVUL_IFRAMES;
				// The test is <= 0 rather than == 0, so game over still fires if health was
				// already at or below zero.
				if (Main.PlayerHealth <= 0) {
					gameOverSound.Play();
					// Game over, man!
					Main.GAMESTATE = Main.GAMESTATE_PAUSED;
					
					Main.mainCharAnimDelegate.enabled = false;
					
					GameOverOverlay.SetActive(true);
					Main.resetAfterGameOver();
					
					// test for interstitial show after game over
					int roll = Random.Range(0, 100);
					// Random.Range with int bounds excludes the maximum, so roll is 0 to 99 and
					// values 0 to 29 give a 30% chance. The flag allows at most one interstitial
					// per round.
					if (roll < 30 && !Main.adShownThisRound) {
						Main.adShownThisRound = true;
						Main.showInterstitial();
					}
				}
			} else {
				// break obstacle
				crateBreakSound.pitch = Random.Range(0.97f, 1.03f);
				// Pitch was just randomised between 0.97 and 1.03, so repeated breaks sound
				// slightly different.
				crateBreakSound.Play();
			}
		} else if (other.gameObject.tag == "Coin") {
			// awooga, collect coin
			coinPickupSound.pitch = Random.Range(0.96f, 1.04f);
			coinPickupSound.Play();
			// Each Coin-tagged object is expected to carry a Coin component; its value is scaled
			// by whichever multiplier branch applies.
			int coinValue = other.gameObject.GetComponent<Coin>().coinValue;
			// Branches are tried in order and never stack. An active multiplier powerup gives 2x
			// at level 4 or below and 3x at level 5 or above. Only without it does an equipped
			// Dimebag give 2x. A coin worth 5 at multiplier level 5 adds 15 to each wealth total.
			// Score always rises by the fixed increment, whatever the coin is worth.
			if (Main.PWRUP_MULT_FRAMES > 0 && Main.PWRUP_MULT_LVL <= 4) {
				// 2x coin power effect
				Main.PlayerWealthAllTime += (coinValue*2);
				Main.PlayerWealth += (coinValue*2);
				Main.PlayerWealthCurrGame += (coinValue*2);
				Main.PlayerScore += Main.PlayerScore_CoinInc;
			} else if (Main.PWRUP_MULT_FRAMES > 0 && Main.PWRUP_MULT_LVL >= 5) {
				// 3x coin power effect
				Main.PlayerWealthAllTime += (coinValue*3);
				Main.PlayerWealth += (coinValue*3);
				Main.PlayerWealthCurrGame += (coinValue*3);
				Main.PlayerScore += Main.PlayerScore_CoinInc;
			} else if (Main.CHAR_DIMEBAG_EQUIPSTATE == 1) {
				// Dimebag passive effect coin power effect
				Main.PlayerWealthAllTime += (coinValue*2);
				Main.PlayerWealth += (coinValue*2);
				Main.PlayerWealthCurrGame += (coinValue*2);
				Main.PlayerScore += Main.PlayerScore_CoinInc;
			} else {
				// normal case (no power effects)
				Main.PlayerWealthAllTime += coinValue;
				Main.PlayerWealth += coinValue;
				Main.PlayerWealthCurrGame += coinValue;
				Main.PlayerScore += Main.PlayerScore_CoinInc;
			}
		} else if (other.gameObject.tag == "PowerupMagnet") {
			powerupSound.Play();
			// Both daily challenge slots receive the pickup with a count of 1, so the array needs
			// at least two entries.
			Main.dailyChallenges[0].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_MAGNET_PICKUP, 1);
			Main.dailyChallenges[1].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_MAGNET_PICKUP, 1);
			// The granted duration is chosen by upgrade level. A level outside 1 to 6 leaves the
			// current magnet frames unchanged.
			if (Main.PWRUP_MAGNET_LVL == 1) {
				Main.PWRUP_MAGNET_FRAMES = Main.PWRUP_MAGNET_FRAMES_GRANTED_1;
			} else if (Main.PWRUP_MAGNET_LVL == 2) {
				Main.PWRUP_MAGNET_FRAMES = Main.PWRUP_MAGNET_FRAMES_GRANTED_2;
			} else if (Main.PWRUP_MAGNET_LVL == 3) {
				Main.PWRUP_MAGNET_FRAMES = Main.PWRUP_MAGNET_FRAMES_GRANTED_3;
			} else if (Main.PWRUP_MAGNET_LVL == 4) {
				Main.PWRUP_MAGNET_FRAMES = Main.PWRUP_MAGNET_FRAMES_GRANTED_4;
			} else if (Main.PWRUP_MAGNET_LVL == 5) {
				Main.PWRUP_MAGNET_FRAMES = Main.PWRUP_MAGNET_FRAMES_GRANTED_5;
			} else if (Main.PWRUP_MAGNET_LVL == 6) {
				Main.PWRUP_MAGNET_FRAMES = Main.PWRUP_MAGNET_FRAMES_GRANTED_6;
			}
		} else if (other.gameObject.tag == "PowerupInvul") {
			powerupSound.Play();
			Main.dailyChallenges[0].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_INVUL_PICKUP, 1);
			Main.dailyChallenges[1].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_INVUL_PICKUP, 1);
			// This uses the same level lookup; these frames are what make obstacle hits harmless
			// above.
			if (Main.PWRUP_INVUL_LVL == 1) {
				Main.PWRUP_INVUL_FRAMES = Main.PWRUP_INVUL_FRAMES_GRANTED_1;
			} else if (Main.PWRUP_INVUL_LVL == 2) {
				Main.PWRUP_INVUL_FRAMES = Main.PWRUP_INVUL_FRAMES_GRANTED_2;
			} else if (Main.PWRUP_INVUL_LVL == 3) {
				Main.PWRUP_INVUL_FRAMES = Main.PWRUP_INVUL_FRAMES_GRANTED_3;
			} else if (Main.PWRUP_INVUL_LVL == 4) {
				Main.PWRUP_INVUL_FRAMES = Main.PWRUP_INVUL_FRAMES_GRANTED_4;
			} else if (Main.PWRUP_INVUL_LVL == 5) {
				Main.PWRUP_INVUL_FRAMES = Main.PWRUP_INVUL_FRAMES_GRANTED_5;
			} else if (Main.PWRUP_INVUL_LVL == 6) {
				Main.PWRUP_INVUL_FRAMES = Main.PWRUP_INVUL_FRAMES_GRANTED_6;
			}
		} else if (other.gameObject.tag == "PowerupCoinMult") {
			powerupSound.Play();
			Main.dailyChallenges[0].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_MULT_PICKUP, 1);
			Main.dailyChallenges[1].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_MULT_PICKUP, 1);
			// This uses the same lookup again; these frames enable the 2x and 3x coin branches.
			if (Main.PWRUP_MULT_LVL == 1) {
				Main.PWRUP_MULT_FRAMES = Main.PWRUP_MULT_FRAMES_GRANTED_1;
			} else if (Main.PWRUP_MULT_LVL == 2) {
				Main.PWRUP_MULT_FRAMES = Main.PWRUP_MULT_FRAMES_GRANTED_2;
			} else if (Main.PWRUP_MULT_LVL == 3) {
				Main.PWRUP_MULT_FRAMES = Main.PWRUP_MULT_FRAMES_GRANTED_3;
			} else if (Main.PWRUP_MULT_LVL == 4) {
				Main.PWRUP_MULT_FRAMES = Main.PWRUP_MULT_FRAMES_GRANTED_4;
			} else if (Main.PWRUP_MULT_LVL == 5) {
				Main.PWRUP_MULT_FRAMES = Main.PWRUP_MULT_FRAMES_GRANTED_5;
			} else if (Main.PWRUP_MULT_LVL == 6) {
				Main.PWRUP_MULT_FRAMES = Main.PWRUP_MULT_FRAMES_GRANTED_6;
			}
		} else if (other.gameObject.tag == "PowerupSpeed") {
			speedPowerupPickupSound.Play();
			Main.dailyChallenges[0].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_SPEED_PICKUP, 1);
			Main.dailyChallenges[1].advanceChallenge(DailyChallenge.CHALLENGE_TYPE_SPEED_PICKUP, 1);
			// The speed duration does not depend on any upgrade level.
			Main.PWRUP_SPEED_FRAMES = Main.PWRUP_SPEED_FRAMES_GRANTED;
			// Speed is derived from the default, not the current value, so a second pickup
			// refreshes the duration without compounding: 1.35x the default stays 1.35x.
			Main.WORLD_SCROLL_SPEED = Main.WORLD_SCROLL_SPEED_DEFAULT * 1.35f;
		} else if (other.gameObject.tag == "PowerupHealth") {
			powerupSound.Play();
			// Health is capped at the maximum, so a pickup at full health only plays the sound.
			if (Main.PlayerHealth < Main.PlayerMaxHealth) {
				Main.PlayerHealth++;
			}
		}
	}
}
