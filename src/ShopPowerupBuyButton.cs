/*
 * Buy button for powerup upgrades in the shop. A click gets the item's price from the detail pane
 * factory. If the player can pay, it raises the matching powerup level in Main, deducts the price,
 * saves and rebuilds the detail pane. Otherwise it shows the out-of-coins overlay. Update plays a
 * short scale bounce that a successful click starts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ShopPowerupBuyButton : MonoBehaviour, IPointerClickHandler {

	public ShopItemIDholder itemIDholder;
	public ShopDetailPaneFactory detailPaneFactory;
	public GameObject OutOfCoinsOverlay;
	
	/// <summary>
	/// Length of the bounce in frames; the sine in Update covers half a period over this span.
	/// </summary>
	private int buttonAnim_EndFrame = 30;
	/// <summary>
	/// -1 means idle; the reset branch in Update runs only once this reaches the end frame.
	/// </summary>
	private int buttonAnim_CurrFrame = -1;
	private bool buttonAnim_isPlaying = false;

	public AudioSource buttonRewardedSound;
	
	// Update is called once per frame
	void Update () {
		if(buttonAnim_isPlaying && buttonAnim_CurrFrame<buttonAnim_EndFrame)
		{
			// t runs from 0 to pi over the animation, so the scale rises and falls once; at frame
			// 15 of 30, sin is 1 and the scale peaks at 1.15.
			float t = (((float)Mathf.PI)/buttonAnim_EndFrame)*buttonAnim_CurrFrame;
			float scale = (Mathf.Sin(t)*0.15f)+1.0f;
			gameObject.transform.localScale = new Vector3(scale,scale,scale);
			buttonAnim_CurrFrame++;
		}
		else if(buttonAnim_CurrFrame>=buttonAnim_EndFrame)
		{
			// Reached only after a full run; restores normal scale and the idle state.
			buttonAnim_CurrFrame = -1;
			buttonAnim_isPlaying = false;
			gameObject.transform.localScale = new Vector3(1,1,1);
		}
	}

	public void OnPointerClick(PointerEventData data)
	{
		int id = itemIDholder.itemID;
		int price = detailPaneFactory.powerup_getPrice(id);

		// A price of -1, which the hub shows as max level, also passes this check.
		if(Main.PlayerWealth >= price)
		{
			buttonRewardedSound.Play();
			// A click while a bounce is running does not restart it.
			if(!buttonAnim_isPlaying)
			{
				buttonAnim_CurrFrame = 0;
				buttonAnim_isPlaying = true;
			}


			// increase coin mult
			if(id==detailPaneFactory.ID_PWR_COINMULT && Main.PWRUP_MULT_LVL<Main.PWRUP_MULT_MAX_LVL)
			{
				// Each branch upgrades only while below its max level, and only then deducts the
				// price.
				Main.PWRUP_MULT_LVL++;
				Main.PlayerWealth -= price;
			}
			// increase coin qual
			else if(id==detailPaneFactory.ID_PWR_COINQUALITY && Main.PWRUP_COINQUALITY_LVL<Main.PWRUP_COINQUALITY_MAX_LVL)
			{
				Main.PWRUP_COINQUALITY_LVL++;
				Main.PlayerWealth -= price;
			}
			// dash
			else if(id==detailPaneFactory.ID_PWR_DASH && Main.PWRUP_DASH_LVL<Main.PWRUP_DASH_MAX_LVL)
			{
				Main.PWRUP_DASH_LVL++;
				Main.PlayerWealth -= price;
			}
			// health
			else if(id==detailPaneFactory.ID_PWR_HEALTH && Main.PWRUP_HEALTH_LVL<Main.PWRUP_HEALTH_MAX_LVL)
			{
				Main.PWRUP_HEALTH_LVL++;
				Main.PlayerWealth -= price;
			}
			// increase iframes
			else if(id==detailPaneFactory.ID_PWR_INVUL && Main.PWRUP_INVUL_LVL<Main.PWRUP_INVUL_MAX_LVL)
			{
				Main.PWRUP_INVUL_LVL++;
				Main.PlayerWealth -= price;
			}
			// coin magnet
			else if(id==detailPaneFactory.ID_PWR_MAGNET && Main.PWRUP_MAGNET_LVL<Main.PWRUP_MAGNET_MAX_LVL)
			{
				Main.PWRUP_MAGNET_LVL++;
				Main.PlayerWealth -= price;
			}
			// increase max HP
			else if(id==detailPaneFactory.ID_PWR_MAXHEALTH && Main.PWRUP_MAXHEALTH_LVL<Main.PWRUP_MAXHEALTH_MAX_LVL)
			{
				Main.PWRUP_MAXHEALTH_LVL++;
				Main.PlayerWealth -= price;
			}

			// Runs even when no branch matched, as at max level, so the save and the pane refresh
			// happen on every affordable click.
			Main.saveGame();
			detailPaneFactory.generatePowerupDetailPane(id);

		}
		else
		{
			// Nothing is deducted or saved on this path.
			OutOfCoinsOverlay.SetActive(true); // need coins
		}
		
	}
}
