/*
 * Fills the labels of the powerup shop hub each time it is enabled. For seven powerups it asks the
 * detail pane factory for a price and shows "Max level" when that price is -1. It then prints each
 * current and maximum level from Main. Text is written only on enable, so changes made while the
 * hub stays active are not shown until it is enabled again.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopPowerupHubUpdater : MonoBehaviour {

	/// <summary>
	/// Supplies the item ids and prices; it must be assigned, along with every Text field below, or
	/// OnEnable throws.
	/// </summary>
	public ShopDetailPaneFactory detailPaneFactory;
	public Text CoinMultPrice;
	public Text CoinMultLvl;
	public Text CoinUpgradePrice;
	public Text CoinUpgradeLvl;
	public Text MaxHealthPrice;
	public Text MaxHealthLvl;
	public Text DashPrice;
	public Text DashLvl;
	public Text InvulPrice;
	public Text InvulLvl;
	public Text HealthPrice;
	public Text HealthLvl;
	public Text MagnetPrice;
	public Text MagnetLvl; 

	/// <summary>
	/// Unity calls this each time the object becomes active, so reopening the hub refreshes all
	/// labels.
	/// </summary>
	void OnEnable()
	{
		// -1 marks a powerup at its maximum level. Otherwise "#,##0" groups the digits and commas
		// become dots: 12500 gives "12,500", then "12.500", where the culture groups with commas.
		// The factory is called twice for each priced label.
		if(detailPaneFactory.powerup_getPrice(detailPaneFactory.ID_PWR_COINMULT) != -1)
		CoinMultPrice.text = "Price: " + detailPaneFactory.powerup_getPrice(detailPaneFactory.ID_PWR_COINMULT).ToString("#,##0").Replace(",",".");
		else
		CoinMultPrice.text = "Max level";

		if(detailPaneFactory.powerup_getPrice(detailPaneFactory.ID_PWR_COINQUALITY) != -1)
		CoinUpgradePrice.text = "Price: " + detailPaneFactory.powerup_getPrice(detailPaneFactory.ID_PWR_COINQUALITY).ToString("#,##0").Replace(",",".");
		else
		CoinUpgradePrice.text = "Max level";

		if(detailPaneFactory.powerup_getPrice(detailPaneFactory.ID_PWR_MAXHEALTH) != -1)
		MaxHealthPrice.text = "Price: " + detailPaneFactory.powerup_getPrice(detailPaneFactory.ID_PWR_MAXHEALTH).ToString("#,##0").Replace(",",".");
		else
		MaxHealthPrice.text = "Max level";

		if(detailPaneFactory.powerup_getPrice(detailPaneFactory.ID_PWR_DASH) != -1)
		DashPrice.text = "Price: " + detailPaneFactory.powerup_getPrice(detailPaneFactory.ID_PWR_DASH).ToString("#,##0").Replace(",",".");
		else
		DashPrice.text = "Max level";

		if(detailPaneFactory.powerup_getPrice(detailPaneFactory.ID_PWR_INVUL) != -1)
		InvulPrice.text = "Price: " + detailPaneFactory.powerup_getPrice(detailPaneFactory.ID_PWR_INVUL).ToString("#,##0").Replace(",",".");
		else
		InvulPrice.text = "Max level";

		if(detailPaneFactory.powerup_getPrice(detailPaneFactory.ID_PWR_HEALTH) != -1)
		HealthPrice.text = "Price: " + detailPaneFactory.powerup_getPrice(detailPaneFactory.ID_PWR_HEALTH).ToString("#,##0").Replace(",",".");
		else
		HealthPrice.text = "Max level";

		if(detailPaneFactory.powerup_getPrice(detailPaneFactory.ID_PWR_MAGNET) != -1)
		MagnetPrice.text = "Price: " + detailPaneFactory.powerup_getPrice(detailPaneFactory.ID_PWR_MAGNET).ToString("#,##0").Replace(",",".");
		else
		MagnetPrice.text = "Max level";



		// Levels are joined as current/max, for example "Lvl: 2/5".
		CoinMultLvl.text = "Lvl: " + Main.PWRUP_MULT_LVL + "/" + Main.PWRUP_MULT_MAX_LVL;
		CoinUpgradeLvl.text = "Lvl: " + Main.PWRUP_COINQUALITY_LVL + "/" + Main.PWRUP_COINQUALITY_MAX_LVL;
		MaxHealthLvl.text = "Lvl: " + Main.PWRUP_MAXHEALTH_LVL + "/" + Main.PWRUP_MAXHEALTH_MAX_LVL;
		DashLvl.text = "Lvl: " + Main.PWRUP_DASH_LVL + "/" + Main.PWRUP_DASH_MAX_LVL;
		InvulLvl.text = "Lvl: " + Main.PWRUP_INVUL_LVL + "/" + Main.PWRUP_INVUL_MAX_LVL;
		HealthLvl.text = "Lvl: " + Main.PWRUP_HEALTH_LVL + "/" + Main.PWRUP_HEALTH_MAX_LVL;
		MagnetLvl.text = "Lvl: " + Main.PWRUP_MAGNET_LVL + "/" + Main.PWRUP_MAGNET_MAX_LVL;
	}
}
