/*
 * Builds randomized groups of obstacles, coins and power-ups. genObstacle looks up a layout method
 * by integer id in a table that Start fills, runs it, and returns the freshly instantiated objects
 * along with the number of coins the layout placed. Each layout clones prefabs held in the public
 * fields and shifts every clone to a fixed offset with Transform.Translate. Coins and power-ups
 * are drawn from refillable bags whose mix depends on upgrade levels read from Main. Every layout
 * except the bonus ones spends a coin budget held on the registered ObstacleFactory, so
 * registerParent must run before those layouts are used.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A Unity component. Each layout writes generatedParts and wealthCreated, and genObstacle reads
/// both straight after the call, so a layout only produces a usable result when it is run through
/// genObstacle.
/// </summary>
public class ObstacleProducer : MonoBehaviour {

    /// <summary>
    /// Set only by registerParent. Every easy, medium and hard layout reads and lowers
    /// currCoinsAllowed through this reference, so coins placed by one call shrink what later calls
    /// may place. Bonus layouts never touch it.
    /// </summary>
    private ObstacleFactory ObstacleFactory;
	/// <summary>
	/// Prefab templates that Instantiate clones. Paired fields such as Crate00 and Crate01 are
	/// chosen between by a weighted float roll in the gen helpers. The Coin and Powerup fields are
	/// chosen by the bag draws in genCoin and genPowerup.
	/// </summary>
	public GameObject Crate00;
	public GameObject Crate01;
	public GameObject SmallPlat00;
	public GameObject SmallPlat01;
	public GameObject BigPlat00;
	public GameObject BigPlat01;
	public GameObject Coin00;
	public GameObject Coin01;
	public GameObject Coin02;
	public GameObject Coin03;
	public GameObject PowerupMagnet;
	public GameObject PowerupInvul;
	public GameObject PowerupHealth;
	public GameObject PowerupCoinMult;
	public GameObject PowerupSpeed;

	/// <summary>
	/// Each layout assigns a new list here before adding anything. A list handed out by an earlier
	/// genObstacle call is therefore never appended to by later calls.
	/// </summary>
	List<GameObject> generatedParts;

    /// <summary>
    /// Each instance holds its own table, filled by its Start with its own layout methods.
    /// </summary>
    private Dictionary<int, Action> obstacleGenerators = new Dictionary<int, Action>(); 
	/// <summary>
	/// Number of coins the current layout placed. genObstacle zeroes it. Budgeted layouts add to it
	/// as they spend currCoinsAllowed, while the coin-only bonus layouts overwrite it with their
	/// fixed coin count.
	/// </summary>
	private int wealthCreated;

    /// <summary>
    /// A bag of power-up ids. genPowerup fills it only when it is empty and removes each id it
    /// draws, so each power-up's share is fixed for the whole of one refill.
    /// </summary>
    private List<int> powerupList = new List<int>();
    /// <summary>
    /// PWRLIST_ID_SPEED has no initializer and so is 0, which keeps it distinct from the ids 1 to
    /// 4.
    /// </summary>
    private int PWRLIST_ID_HP = 1, PWRLIST_ID_INVUL = 2, PWRLIST_ID_MAGNET = 3, PWRLIST_ID_MULT = 4, PWRLIST_ID_SPEED;

    /// <summary>
    /// Coin bag. genCoin draws from it without replacement, the same way powerupList is used.
    /// </summary>
    private List<int> coinList = new List<int>();
    /// <summary>
    /// COINLIST_L1 has no initializer and defaults to 0, so the four tiers use ids 0 to 3.
    /// </summary>
    private int COINLIST_L1, COINLIST_L2 = 1, COINLIST_L3 = 2, COINLIST_L4 = 3;

    // Use this for initialization
    void Start () {
        // Registers every layout under its id: -1 to -6 for bonus, 0 to 5 for easy, 100 to 106 for
        // medium and 200 to 207 for hard. Dictionary.Add throws on a repeated key, so each id may
        // appear only once. genObstacle can only reach ids added here.
        obstacleGenerators.Add(-1, bonus001);
        obstacleGenerators.Add(-2, bonus002);
        obstacleGenerators.Add(-3, bonus003);
        obstacleGenerators.Add(-4, bonus004);
        obstacleGenerators.Add(-5, bonus005);
        obstacleGenerators.Add(-6, bonus006);

        obstacleGenerators.Add(0, easy000);
        obstacleGenerators.Add(1, easy001);
        obstacleGenerators.Add(2, easy002);
        obstacleGenerators.Add(3, easy003);
        obstacleGenerators.Add(4, easy004);
        obstacleGenerators.Add(5, easy005);

        obstacleGenerators.Add(100, medium100);
        obstacleGenerators.Add(101, medium101);
        obstacleGenerators.Add(102, medium102);
        obstacleGenerators.Add(103, medium103);
        obstacleGenerators.Add(104, medium104);
        obstacleGenerators.Add(105, medium105);
        obstacleGenerators.Add(106, medium106);

        obstacleGenerators.Add(200, hard200);
        obstacleGenerators.Add(201, hard201);
        obstacleGenerators.Add(202, hard202);
        obstacleGenerators.Add(203, hard203);
        obstacleGenerators.Add(204, hard204);
        obstacleGenerators.Add(205, hard205);
        obstacleGenerators.Add(206, hard206);
        obstacleGenerators.Add(207, hard207);
    }

    /// <summary>
    /// Must be called before genObstacle is given any id of 0 or above, because those layouts go
    /// through the stored reference to read and lower currCoinsAllowed.
    /// </summary>
    public void registerParent(ObstacleFactory f)
    {
        this.ObstacleFactory = f;
    }

    /// <summary>
    /// Runs the layout registered under id and returns a two-element array. Index 0 holds the
    /// List&lt;GameObject&gt; of new objects and index 1 the boxed int coin count. An id not in the
    /// table, or any id before Start has filled it, makes the Dictionary indexer throw
    /// KeyNotFoundException. The objects already exist in the scene when this returns.
    /// </summary>
    public object[] genObstacle(int id)
    {
        // Cleared first because the budgeted layouts only add to it with +=. Without this reset,
        // counts from the previous call would carry over into this one.
        wealthCreated = 0;
        obstacleGenerators[id]();
        return new object[]{ generatedParts, wealthCreated };
    }

    /// <summary>
    /// Draws one power-up prefab from powerupList and instantiates it. The bag refills only when it
    /// is empty, so an upgrade level that changes part-way through a bag takes effect only after
    /// that bag runs out.
    /// </summary>
    GameObject genPowerup()
    {
        if (powerupList.Count == 0)
        {
            // Three speed entries go into every refill whatever the levels, so the bag is never
            // empty after refilling and Random.Range below always has a slot to pick. With every
            // level at 0 the bag holds only speed entries, and each draw yields PowerupSpeed.
            powerupList.Add(PWRLIST_ID_SPEED);
            powerupList.Add(PWRLIST_ID_SPEED);
            powerupList.Add(PWRLIST_ID_SPEED);

            // Health counts only levels 1 and 2 exactly. Any other value, including 3 or more,
            // adds no health entry.
            if (Main.PWRUP_HEALTH_LVL == 1)
                powerupList.Add(PWRLIST_ID_HP);
            else if (Main.PWRUP_HEALTH_LVL == 2)
            {
                powerupList.Add(PWRLIST_ID_HP);
                powerupList.Add(PWRLIST_ID_HP);
            }

            // Invulnerability, magnet and multiplier use thresholds instead: level 4 or more gets
            // the larger count and levels 1 to 3 the smaller one. For example, with health at 2
            // and the other three at 4, the bag holds 3 speed + 2 health + 2 invul + 3 magnet + 3
            // mult = 13 entries, so the first draw is health with chance 2/13.
            if (Main.PWRUP_INVUL_LVL >= 4)
            {
                powerupList.Add(PWRLIST_ID_INVUL);
                powerupList.Add(PWRLIST_ID_INVUL);
            }
            else if (Main.PWRUP_INVUL_LVL >= 1)
                powerupList.Add(PWRLIST_ID_INVUL);

            if (Main.PWRUP_MAGNET_LVL >= 4)
            {
                powerupList.Add(PWRLIST_ID_MAGNET);
                powerupList.Add(PWRLIST_ID_MAGNET);
                powerupList.Add(PWRLIST_ID_MAGNET);
            }
            else if (Main.PWRUP_MAGNET_LVL >= 1)
            {
                powerupList.Add(PWRLIST_ID_MAGNET);
                powerupList.Add(PWRLIST_ID_MAGNET);
            }

            if (Main.PWRUP_MULT_LVL >= 4)
            {
                powerupList.Add(PWRLIST_ID_MULT);
                powerupList.Add(PWRLIST_ID_MULT);
                powerupList.Add(PWRLIST_ID_MULT);
            }
            else if (Main.PWRUP_MULT_LVL >= 1)
            {
                powerupList.Add(PWRLIST_ID_MULT);
                powerupList.Add(PWRLIST_ID_MULT);
            }
        }

        // The int overload of Random.Range excludes its upper bound, so i runs from 0 to Count -
        // 1.
        int i = UnityEngine.Random.Range(0, powerupList.Count);
        int id = powerupList[i];
        GameObject pow;

        // Maps the drawn id to its prefab. An id that matches none of the checks falls back to
        // PowerupSpeed.
        if (id == (PWRLIST_ID_HP))
            pow = (GameObject)Instantiate(PowerupHealth);
        else if (id == (PWRLIST_ID_INVUL))
            pow = (GameObject)Instantiate(PowerupInvul);
        else if (id == (PWRLIST_ID_SPEED))
            pow = (GameObject)Instantiate(PowerupSpeed);
        else if (id == (PWRLIST_ID_MULT))
            pow = (GameObject)Instantiate(PowerupCoinMult);
        else if (id == (PWRLIST_ID_MAGNET))
            pow = (GameObject)Instantiate(PowerupMagnet);
        else
            pow = (GameObject)Instantiate(PowerupSpeed);

        // Removing the drawn slot makes the bag sample without replacement. A 13-entry bag yields
        // exactly those 13 power-ups over the next 13 calls before it refills.
        powerupList.RemoveAt(i);
        return pow;
    }

    /// <summary>
    /// Draws one coin prefab from coinList the same way genPowerup draws power-ups. The tier mix is
    /// set by Main.PWRUP_COINQUALITY_LVL.
    /// </summary>
    GameObject genCoin()
    {
        if (coinList.Count == 0)
        {
            // Sixteen base-tier entries go into every refill. The level checks below are
            // cumulative rather than exclusive, so a higher level also adds every lower level's
            // entries.
            for (int j = 0; j < 16; j++)
                coinList.Add(COINLIST_L1);

            if (Main.PWRUP_COINQUALITY_LVL >= 1)
                coinList.Add(COINLIST_L2);
            if (Main.PWRUP_COINQUALITY_LVL >= 2)
            {
                coinList.Add(COINLIST_L2);
                coinList.Add(COINLIST_L3);
            }
            if (Main.PWRUP_COINQUALITY_LVL >= 3)
            {
                coinList.Add(COINLIST_L2);
                coinList.Add(COINLIST_L3);
                coinList.Add(COINLIST_L4);
            }
            // At level 4 the bag holds 16 L1 + 4 L2 + 3 L3 + 2 L4 = 25 coins. At level 2 it holds
            // 16 + 2 + 1 = 19, so about one coin in 19 is tier 3. At level 0 every coin is Coin00.
            if (Main.PWRUP_COINQUALITY_LVL >= 4)
            {
                coinList.Add(COINLIST_L2);
                coinList.Add(COINLIST_L3);
                coinList.Add(COINLIST_L4);
            }
        }

        // Range excludes Count, so only the existing bag slots can be chosen.
        int i = UnityEngine.Random.Range(0, coinList.Count);
        int id = coinList[i];
        GameObject coin;

        // Ids 0 to 3 map to Coin00 to Coin03. Any other id gives Coin00.
        if (id == COINLIST_L1)
            coin = (GameObject)Instantiate(Coin00);
        else if (id == COINLIST_L2)
            coin = (GameObject)Instantiate(Coin01);
        else if (id == COINLIST_L3)
            coin = (GameObject)Instantiate(Coin02);
        else if (id == COINLIST_L4)
            coin = (GameObject)Instantiate(Coin03);
        else
            coin = (GameObject)Instantiate(Coin00);

        // Removing the slot keeps each refill's tier proportions exact across the draws until the
        // bag empties.
        coinList.RemoveAt(i);
        return coin;
    }

    /// <summary>
    /// Instantiates a crate, then gives one of its children a random yaw. Crate01 is chosen when
    /// the float roll is at most 0.9 and Crate00 otherwise, so about nine crates in ten use
    /// Crate01.
    /// </summary>
    GameObject genRegCrate()
    {
        GameObject obj;

        if (UnityEngine.Random.Range(0.0f, 1.0f) <= 0.9f)
            obj = (GameObject)Instantiate(Crate01);
        else
            obj = (GameObject)Instantiate(Crate00);

        // GetComponentsInChildren returns the object's own Transform first, so index 1 is the
        // first active child Transform after the root. The prefab therefore needs at least one
        // active child, or the index is out of range. Only that child turns, by a random angle
        // from -12 to 12 degrees about its local Y, so the root position that the layouts
        // translate keeps the prefab's orientation.
        Transform[] childTransforms = obj.GetComponentsInChildren<Transform>(false);
        childTransforms[1].Rotate(0.0f, UnityEngine.Random.Range(-12.0f, 12.0f), 0.0f);
        return obj;
    }

    /// <summary>
    /// Picks SmallPlat00 when the roll is at most 0.1, roughly one time in ten, and SmallPlat01
    /// otherwise.
    /// </summary>
    GameObject genSmallPlat()
    {
        GameObject obj;

        if (UnityEngine.Random.Range(0.0f, 1.0f) <= 0.1f)
            obj = (GameObject)Instantiate(SmallPlat00);
        else
            obj = (GameObject)Instantiate(SmallPlat01);

        return obj;
    }

    /// <summary>
    /// Uses the same 10/90 split between BigPlat00 and BigPlat01 as genSmallPlat.
    /// </summary>
    GameObject genBigPlat()
    {
        GameObject obj;

        if (UnityEngine.Random.Range(0.0f, 1.0f) <= 0.1f)
            obj = (GameObject)Instantiate(BigPlat00);
        else
            obj = (GameObject)Instantiate(BigPlat01);

        return obj;
    }

    /// <summary>
    /// Bonus layout with one crate and a power-up above it at the same x. It spends no coin budget,
    /// so wealthCreated stays at the 0 set by genObstacle.
    /// </summary>
    void bonus001()
    {
        generatedParts = new List<GameObject>();
        GameObject c0 = genRegCrate();
        GameObject pwr00 = genPowerup();

        // Translate moves in the object's local axes from where Instantiate placed it, which is
        // the prefab's own position. These numbers are therefore offsets from that point, not
        // world coordinates.
        c0.transform.Translate(30.0f, 0.0f, 0);
        pwr00.transform.Translate(30.0f, 2.6f, 0);

        generatedParts.Add(pwr00);
        generatedParts.Add(c0);
    }

    /// <summary>
    /// Three crates in a pyramid: two on the ground at x 30 and 32.1, and one at height 1.76
    /// between them at x 31. The power-up sits higher, over the top crate at y 5.40.
    /// </summary>
    void bonus002()
    {
        generatedParts = new List<GameObject>();
        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject c2 = genRegCrate();
        GameObject pwr00 = genPowerup();

        c0.transform.Translate(30.0f, 0.0f, 0);
        c1.transform.Translate(31.0f, 1.76f, 0);
        c2.transform.Translate(32.1f, 0.0f, 0);
        pwr00.transform.Translate(31.0f, 5.40f, 0);

        generatedParts.Add(pwr00);
        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(c2);
    }

    /// <summary>
    /// Two ground crates at x 30 and 32 with a power-up between them at x 31, then a three-high
    /// crate column at x 38.5 stacked in steps of 1.755.
    /// </summary>
    void bonus003()
    {
        generatedParts = new List<GameObject>();
        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject c2 = genRegCrate();
        GameObject c3 = genRegCrate();
        GameObject c4 = genRegCrate();
        GameObject pwr00 = genPowerup();

        c0.transform.Translate(30.0f, 0.0f, 0);
        c1.transform.Translate(32.0f, 0.0f, 0);
        c2.transform.Translate(38.5f, 0.0f, 0);
        c3.transform.Translate(38.5f, 1.755f, 0);
        c4.transform.Translate(38.5f, 3.51f, 0);
        pwr00.transform.Translate(31.0f, 2.6f, 0);

        generatedParts.Add(pwr00);
        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(c2);
        generatedParts.Add(c3);
        generatedParts.Add(c4);
    }

    /// <summary>
    /// Four coins in a diamond around a central power-up at (30, 2.6), placed above, below, right
    /// and left of it.
    /// </summary>
    void bonus004()
    {
        generatedParts = new List<GameObject>();
        // Assigned rather than added, because this layout places a fixed four coins that are not
        // taken from currCoinsAllowed.
        wealthCreated = 4;
        GameObject g0 = genCoin();
        GameObject g1 = genCoin();
        GameObject g2 = genCoin();
        GameObject g3 = genCoin();
        GameObject pwr00 = genPowerup();

        g0.transform.Translate(30.0f, 5.40f, 0);
        g1.transform.Translate(30.0f, 0.0f, 0);
        g2.transform.Translate(32.7f, 2.5f, 0);
        g3.transform.Translate(27.3f, 2.5f, 0);
        pwr00.transform.Translate(30.0f, 2.6f, 0);

        generatedParts.Add(g0);
        generatedParts.Add(g1);
        generatedParts.Add(g2);
        generatedParts.Add(g3);
        generatedParts.Add(pwr00);
    }

    /// <summary>
    /// Five coins and no power-up: a row of three at y 2.5 from x 30 to 34, plus two ground coins
    /// under the row's ends.
    /// </summary>
    void bonus005()
    {
        generatedParts = new List<GameObject>();
        // Matches the five genCoin calls below. These coins bypass the shared budget.
        wealthCreated = 5;
        GameObject g0 = genCoin();
        GameObject g1 = genCoin();
        GameObject g2 = genCoin();
        GameObject g3 = genCoin();
        GameObject g4 = genCoin();

        g0.transform.Translate(30.0f, 2.5f, 0);
        g1.transform.Translate(32.0f, 2.5f, 0);
        g2.transform.Translate(34.0f, 2.5f, 0);
        g3.transform.Translate(30.0f, 0.0f, 0);
        g4.transform.Translate(34.0f, 0.0f, 0);

        generatedParts.Add(g0);
        generatedParts.Add(g1);
        generatedParts.Add(g2);
        generatedParts.Add(g3);
        generatedParts.Add(g4);
    }

    /// <summary>
    /// Five coins in an X, with corners at x 30 and 38 at heights 0 and 5.40 and the centre at (34,
    /// 2.5). wealthCreated is again fixed at 5 without touching the budget.
    /// </summary>
    void bonus006()
    {
        generatedParts = new List<GameObject>();
        wealthCreated = 5;
        GameObject g0 = genCoin();
        GameObject g1 = genCoin();
        GameObject g2 = genCoin();
        GameObject g3 = genCoin();
        GameObject g4 = genCoin();

        g0.transform.Translate(30.0f, 0.0f, 0);
        g1.transform.Translate(34.0f, 2.5f, 0);
        g2.transform.Translate(38.0f, 5.40f, 0);
        g3.transform.Translate(30.0f, 5.40f, 0);
        g4.transform.Translate(38.0f, 0.0f, 0);

        generatedParts.Add(g0);
        generatedParts.Add(g1);
        generatedParts.Add(g2);
        generatedParts.Add(g3);
        generatedParts.Add(g4);
    }

    /// <summary>
    /// A single crate at x 30, with a 50% chance of two coins stacked above it when at least two
    /// coins of budget remain.
    /// </summary>
    void easy000()
    {
        generatedParts = new List<GameObject>();

        // The && short-circuits, so the random roll happens only when the budget check passes. A
        // successful branch takes its coins from the shared budget and adds the same count to
        // wealthCreated, keeping the two in step.
        if (ObstacleFactory.currCoinsAllowed >= 2 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.5f)
        {
            ObstacleFactory.currCoinsAllowed -= 2;
            wealthCreated += 2;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            g0.transform.Translate(30.0f, 2.5f, 0);
            g1.transform.Translate(30.0f, 5.40f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
        }

        GameObject c0 = genRegCrate();
        c0.transform.Translate(30.0f, 0.0f, 0);

        generatedParts.Add(c0);
    }

    /// <summary>
    /// A crate raised to y 3.65 above a small platform. If the budget is at least 3 and a 0.9 roll
    /// passes, a row of three coins 1.75 apart is placed, on the ground or at y 5.40 by coin flip.
    /// Otherwise a fresh 0.75 roll may place two coins instead. With a budget of 3 or more this
    /// gives 90% three coins, 7.5% two and 2.5% none.
    /// </summary>
    void easy001()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 3 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.9f)
        {
            // Both branches cost three coins. They differ only in the row's height.
            if (UnityEngine.Random.Range(0.0f, 1.0f) <= 0.5f)
            {
                ObstacleFactory.currCoinsAllowed -= 3;
                wealthCreated += 3;
                GameObject g0 = genCoin();
                GameObject g1 = genCoin();
                GameObject g2 = genCoin();
                g0.transform.Translate(28.25f, 0.0f, 0);
                g1.transform.Translate(30.0f, 0.0f, 0);
                g2.transform.Translate(31.75f, 0.0f, 0);

                generatedParts.Add(g0);
                generatedParts.Add(g1);
                generatedParts.Add(g2);
            }
            else
            {
                ObstacleFactory.currCoinsAllowed -= 3;
                wealthCreated += 3;
                GameObject g0 = genCoin();
                GameObject g1 = genCoin();
                GameObject g2 = genCoin();
                g0.transform.Translate(28.25f, 5.40f, 0);
                g1.transform.Translate(30.0f, 5.40f, 0);
                g2.transform.Translate(31.75f, 5.40f, 0);

                generatedParts.Add(g0);
                generatedParts.Add(g1);
                generatedParts.Add(g2);
            }
        }
        else if (ObstacleFactory.currCoinsAllowed >= 2 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.75f)
        {
            // Reached when the budget is under 3 or the first roll failed. Its 0.75 roll is
            // independent of the first roll, and with a budget of exactly 2 it is the only way
            // coins appear.
            ObstacleFactory.currCoinsAllowed -= 2;
            wealthCreated += 2;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            g0.transform.Translate(30.0f, 0.0f, 0);
            g1.transform.Translate(30.0f, 5.40f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
        }

        // The crate and platform share x 30. The platform is placed at the base and the crate 3.65
        // above it.
        GameObject c0 = genRegCrate();
        GameObject p0 = genSmallPlat();
        c0.transform.Translate(30.0f, 3.65f, 0);
        p0.transform.Translate(30.0f, 0.0f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(p0);
    }

    /// <summary>
    /// A crate raised to y 6.45 over a big platform at x 30. With a budget of two and a 0.75 roll,
    /// two coins are added at y 0 and 2.5 under the crate.
    /// </summary>
    void easy002()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 2 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.75f)
        {
            ObstacleFactory.currCoinsAllowed -= 2;
            wealthCreated += 2;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            g0.transform.Translate(30.0f, 2.5f, 0);
            g1.transform.Translate(30.0f, 0.0f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
        }

        GameObject c0 = genRegCrate();
        GameObject p0 = genBigPlat();
        c0.transform.Translate(30.0f, 6.45f, 0);
        p0.transform.Translate(30.0f, 0.0f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(p0);
    }

    /// <summary>
    /// Two ground crates at x 30 and 31.85, with an optional row of three coins above them at y 2.5
    /// or 5.40, chosen by coin flip. There is no fallback branch, so a failed 0.9 roll or a budget
    /// below 3 places no coins.
    /// </summary>
    void easy003()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 3 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.9f)
        {
            if (UnityEngine.Random.Range(0.0f, 1.0f) <= 0.5f)
            {
                ObstacleFactory.currCoinsAllowed -= 3;
                wealthCreated += 3;
                GameObject g0 = genCoin();
                GameObject g1 = genCoin();
                GameObject g2 = genCoin();
                g0.transform.Translate(29.175f, 2.5f, 0);
                g1.transform.Translate(30.925f, 2.5f, 0);
                g2.transform.Translate(32.575f, 2.5f, 0);

                generatedParts.Add(g0);
                generatedParts.Add(g1);
                generatedParts.Add(g2);
            }
            else
            {
                ObstacleFactory.currCoinsAllowed -= 3;
                wealthCreated += 3;
                GameObject g0 = genCoin();
                GameObject g1 = genCoin();
                GameObject g2 = genCoin();
                g0.transform.Translate(29.175f, 5.40f, 0);
                g1.transform.Translate(30.925f, 5.40f, 0);
                g2.transform.Translate(32.575f, 5.40f, 0);

                generatedParts.Add(g0);
                generatedParts.Add(g1);
                generatedParts.Add(g2);
            }
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        c0.transform.Translate(30.0f, 0.0f, 0);
        c1.transform.Translate(31.85f, 0.0f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
    }

    /// <summary>
    /// A three-crate column at x 31.85 on a small platform lowered to y -1.45, with crates at 2.2,
    /// 3.95 and 5.70 (a step of 1.75). Optional coins sit on the ground at x 30 and 33.7, either
    /// side of the column.
    /// </summary>
    void easy004()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 2 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.75f)
        {
            ObstacleFactory.currCoinsAllowed -= 2;
            wealthCreated += 2;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            g0.transform.Translate(30.0f, 0.0f, 0);
            g1.transform.Translate(33.7f, 0.0f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject c2 = genRegCrate();
        GameObject p0 = genSmallPlat();
        c0.transform.Translate(31.85f, 2.2f, 0);
        c1.transform.Translate(31.85f, 3.95f, 0);
        c2.transform.Translate(31.85f, 5.70f, 0);
        p0.transform.Translate(31.85f, -1.45f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(c2);
        generatedParts.Add(p0);
    }

    /// <summary>
    /// Two stations: at x 30 a small platform with crates at 3.65 and 5.40, and at x 40 a big
    /// platform with a crate at 6.45. The two coin checks are separate ifs, so both may succeed.
    /// With a budget of 3 the layout can place all three coins, but with a budget of 2 a successful
    /// first pair leaves 0 and the single-coin check fails.
    /// </summary>
    void easy005()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 2 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.75f)
        {
            ObstacleFactory.currCoinsAllowed -= 2;
            wealthCreated += 2;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            g0.transform.Translate(40.0f, 0.0f, 0);
            g1.transform.Translate(40.0f, 2.5f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
        }
        // Checked against the budget left after the pair above, with its own 0.25 roll.
        if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.25f)
        {
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(30.0f, 0.0f, 0);

            generatedParts.Add(g0);
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject c2 = genRegCrate();
        GameObject p0 = genSmallPlat();
        GameObject p1 = genBigPlat();
        c0.transform.Translate(30.0f, 3.65f, 0);
        c1.transform.Translate(30.0f, 5.40f, 0);
        p0.transform.Translate(30.0f, 0.0f, 0);
        c2.transform.Translate(40.0f, 6.45f, 0);
        p1.transform.Translate(40.0f, 0.0f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(p0);
        generatedParts.Add(c2);
        generatedParts.Add(p1);
    }

    /// <summary>
    /// Five crates: two stacked at x 30, one on the ground and one at 1.755 at x 32.5, and a
    /// third-level crate at (31.25, 3.51) bridging them. Coins go above at y 5.40. With a budget of
    /// 3 or more the outcomes are 90% a row of three, 2.5% a single coin (0.1 × 0.25) and 7.5%
    /// none.
    /// </summary>
    void medium100()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 3 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.9f)
        {
            ObstacleFactory.currCoinsAllowed -= 3;
            wealthCreated += 3;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            GameObject g2 = genCoin();
            g0.transform.Translate(28.75f, 5.40f, 0);
            g1.transform.Translate(31.25f, 5.40f, 0);
            g2.transform.Translate(33.75f, 5.40f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
            generatedParts.Add(g2);
        }
        else if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.25f)
        {
            // The fallback rerolls, so a failed 0.9 roll still leaves a 25% chance of one centred
            // coin when at least one coin of budget remains.
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(31.25f, 5.40f, 0);

            generatedParts.Add(g0);
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject c2 = genRegCrate();
        GameObject c3 = genRegCrate();
        GameObject c4 = genRegCrate();
        c0.transform.Translate(30.0f, 0.0f, 0);
        c1.transform.Translate(30.0f, 1.755f, 0);
        c2.transform.Translate(32.5f, 1.755f, 0);
        c3.transform.Translate(31.25f, 3.51f, 0);
        c4.transform.Translate(32.5f, 0.0f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(c2);
        generatedParts.Add(c3);
        generatedParts.Add(c4);
    }

    /// <summary>
    /// Crates on the ground and at y 6.45 over a big platform at x 30, with coins at y 2.5 between
    /// them.
    /// </summary>
    void medium101()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 3 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.9f)
        {
            ObstacleFactory.currCoinsAllowed -= 3;
            wealthCreated += 3;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            GameObject g2 = genCoin();
            g0.transform.Translate(28.25f, 2.5f, 0);
            g1.transform.Translate(30.0f, 2.5f, 0);
            g2.transform.Translate(31.75f, 2.5f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
            generatedParts.Add(g2);
        }
        else if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.25f)
        {
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(30.0f, 2.5f, 0);

            generatedParts.Add(g0);
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        // Always BigPlat01, instantiated directly instead of through genBigPlat, so this layout
        // never uses the BigPlat00 variant.
        GameObject p0 = (GameObject)Instantiate(BigPlat01);
        c0.transform.Translate(30.0f, 0.0f, 0);
        c1.transform.Translate(30.0f, 6.45f, 0);
        p0.transform.Translate(30.0f, 0.0f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(p0);
    }

    /// <summary>
    /// Two crates stacked at 3.65 and 5.41 on a small platform at x 30, with either a ground row of
    /// three coins or a single coin at x 30.
    /// </summary>
    void medium102()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 3 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.9f)
        {
            ObstacleFactory.currCoinsAllowed -= 3;
            wealthCreated += 3;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            GameObject g2 = genCoin();
            g0.transform.Translate(28.25f, 0.0f, 0);
            g1.transform.Translate(30.0f, 0.0f, 0);
            g2.transform.Translate(31.75f, 0.0f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
            generatedParts.Add(g2);
        }
        else if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.25f)
        {
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(30.0f, 0.0f, 0);

            generatedParts.Add(g0);
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject p0 = genSmallPlat();
        c0.transform.Translate(30.0f, 3.65f, 0);
        c1.transform.Translate(30.0f, 5.41f, 0);
        p0.transform.Translate(30.0f, 0.0f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(p0);
    }

    /// <summary>
    /// Six crates: three on the ground at x 30, 32.1 and 34.1, two on top of them at y 1.755, and
    /// one on the top at (32.92, 3.51). At most one coin is placed, by a 0.5 roll, directly above
    /// the top crate at x 32.92.
    /// </summary>
    void medium103()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.5f)
        {
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(32.92f, 5.40f, 0);

            generatedParts.Add(g0);
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject c2 = genRegCrate();
        GameObject c3 = genRegCrate();
        GameObject c4 = genRegCrate();
        GameObject c5 = genRegCrate();
        c0.transform.Translate(30.0f, 0.0f, 0);
        c1.transform.Translate(32.1f, 0.0f, 0);
        c2.transform.Translate(34.1f, 0.0f, 0);
        c3.transform.Translate(33.8f, 1.755f, 0);
        c4.transform.Translate(32.0f, 1.755f, 0);
        c5.transform.Translate(32.92f, 3.51f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(c2);
        generatedParts.Add(c3);
        generatedParts.Add(c4);
        generatedParts.Add(c5);
    }

    /// <summary>
    /// A three-crate column on a lowered small platform at x 30, and two crates at 3.65 and 5.41 on
    /// a small platform at x 34. Two independent coin checks follow: a ground pair at x 28 and 32,
    /// then a single coin at x 34.
    /// </summary>
    void medium104()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 2 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.75f)
        {
            ObstacleFactory.currCoinsAllowed -= 2;
            wealthCreated += 2;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            g0.transform.Translate(28.0f, 0.0f, 0);
            g1.transform.Translate(32.0f, 0.0f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
        }
        // This check sees the budget left by the pair above. With a budget of 2, a successful pair
        // blocks this coin.
        if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.4f)
        {
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(34.0f, 0.0f, 0);

            generatedParts.Add(g0);
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject c2 = genRegCrate();
        GameObject p0 = genSmallPlat();
        GameObject c3 = genRegCrate();
        GameObject c4 = genRegCrate();
        GameObject p1 = genSmallPlat();
        c0.transform.Translate(30.0f, 2.2f, 0);
        c1.transform.Translate(30.0f, 3.95f, 0);
        c2.transform.Translate(30.0f, 5.70f, 0);
        p0.transform.Translate(30.0f, -1.45f, 0);
        c3.transform.Translate(34.0f, 3.65f, 0);
        c4.transform.Translate(34.0f, 5.41f, 0);
        p1.transform.Translate(34.0f, 0.0f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(c2);
        generatedParts.Add(p0);
        generatedParts.Add(c3);
        generatedParts.Add(c4);
        generatedParts.Add(p1);
    }

    /// <summary>
    /// A three-high crate column at x 30 and one ground crate at x 31.9. The coin row or single
    /// coin sits at y 5.40 above the column.
    /// </summary>
    void medium105()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 3 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.9f)
        {
            ObstacleFactory.currCoinsAllowed -= 3;
            wealthCreated += 3;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            GameObject g2 = genCoin();
            g0.transform.Translate(28.25f, 5.40f, 0);
            g1.transform.Translate(30.0f, 5.40f, 0);
            g2.transform.Translate(31.75f, 5.40f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
            generatedParts.Add(g2);
        }
        else if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.25f)
        {
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(30.0f, 5.40f, 0);

            generatedParts.Add(g0);
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject c2 = genRegCrate();
        GameObject c3 = genRegCrate();
        c0.transform.Translate(30.0f, 0.0f, 0);
        c1.transform.Translate(30.0f, 1.755f, 0);
        c2.transform.Translate(30.0f, 3.51f, 0);
        c3.transform.Translate(31.9f, 0.0f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(c2);
        generatedParts.Add(c3);
    }

    /// <summary>
    /// Crates on the ground and at 6.45 over a big platform at x 30, plus ground crates at 31.9 and
    /// 33.8 (a step of 1.9), with coins at y 2.5. Unlike medium101, the platform goes through
    /// genBigPlat, so it can be either variant.
    /// </summary>
    void medium106()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 3 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.9f)
        {
            ObstacleFactory.currCoinsAllowed -= 3;
            wealthCreated += 3;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            GameObject g2 = genCoin();
            g0.transform.Translate(28.25f, 2.5f, 0);
            g1.transform.Translate(30.0f, 2.5f, 0);
            g2.transform.Translate(31.75f, 2.5f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
            generatedParts.Add(g2);
        }
        else if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.25f)
        {
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(30.0f, 2.5f, 0);

            generatedParts.Add(g0);
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject c2 = genRegCrate();
        GameObject c3 = genRegCrate();
        GameObject p0 = genBigPlat();
        c0.transform.Translate(30.0f, 0.0f, 0);
        c1.transform.Translate(30.0f, 6.45f, 0);
        c2.transform.Translate(31.9f, 0.0f, 0);
        c3.transform.Translate(33.8f, 0.0f, 0);
        p0.transform.Translate(30.0f, 0.0f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(c2);
        generatedParts.Add(c3);
        generatedParts.Add(p0);
    }

    /// <summary>
    /// Two stations 15 apart: two crates on a small platform at x 30, and a 2-2-1 crate pyramid
    /// from x 45 to 46.76 whose top is at (45.875, 3.51). The coin row or single coin sits at y
    /// 5.40, centred on that top at x 45.875. With a budget of 3 or more the outcomes are 80% three
    /// coins, 5% one (0.2 × 0.25) and 15% none.
    /// </summary>
    void hard200()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 3 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.8f)
        {
            ObstacleFactory.currCoinsAllowed -= 3;
            wealthCreated += 3;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            GameObject g2 = genCoin();
            g0.transform.Translate(44.125f, 5.40f, 0);
            g1.transform.Translate(45.875f, 5.40f, 0);
            g2.transform.Translate(47.625f, 5.40f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
            generatedParts.Add(g2);
        }
        else if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.25f)
        {
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(45.875f, 5.40f, 0);

            generatedParts.Add(g0);
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject c2 = genRegCrate();
        GameObject c3 = genRegCrate();
        GameObject c4 = genRegCrate();
        GameObject c5 = genRegCrate();
        GameObject c6 = genRegCrate();
        GameObject p0 = genSmallPlat();
        // The crate pair uses heights 3.65 and 5.41, so the second crate sits 1.76 above the
        // first.
        c0.transform.Translate(30.0f, 3.65f, 0);
        c1.transform.Translate(30.0f, 5.41f, 0);
        p0.transform.Translate(30.0f, 0.0f, 0);
        c2.transform.Translate(45.0f, 0.0f, 0);
        c3.transform.Translate(46.76f, 0.0f, 0);
        c4.transform.Translate(45.0f, 1.755f, 0);
        c5.transform.Translate(46.76f, 1.755f, 0);
        c6.transform.Translate(45.875f, 3.51f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(c2);
        generatedParts.Add(c3);
        generatedParts.Add(c4);
        generatedParts.Add(c5);
        generatedParts.Add(c6);
        generatedParts.Add(p0);
    }

    /// <summary>
    /// Crates on the ground and at 6.45 over a BigPlat01 at x 30, then a 2-2-1 pyramid from x 42 to
    /// 43.76. Each station has its own coin group, a three-coin row with a single-coin fallback. A
    /// budget of 4 can pay for a row and then a single coin, but not for two rows.
    /// </summary>
    void hard201()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 3 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.8f)
        {
            ObstacleFactory.currCoinsAllowed -= 3;
            wealthCreated += 3;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            GameObject g2 = genCoin();
            g0.transform.Translate(28.25f, 2.5f, 0);
            g1.transform.Translate(30.0f, 2.5f, 0);
            g2.transform.Translate(31.75f, 2.5f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
            generatedParts.Add(g2);
        }
        else if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.25f)
        {
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(30.0f, 2.5f, 0);

            generatedParts.Add(g0);
        }

        // Second group, centred at x 42.875 above the pyramid top at y 5.40. It tests the budget
        // left after the first group, with fresh rolls.
        if (ObstacleFactory.currCoinsAllowed >= 3 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.8f)
        {
            ObstacleFactory.currCoinsAllowed -= 3;
            wealthCreated += 3;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            GameObject g2 = genCoin();
            g0.transform.Translate(41.125f, 5.40f, 0);
            g1.transform.Translate(42.875f, 5.40f, 0);
            g2.transform.Translate(44.625f, 5.40f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
            generatedParts.Add(g2);
        }
        else if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.25f)
        {
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(42.875f, 5.40f, 0);

            generatedParts.Add(g0);
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject c2 = genRegCrate();
        GameObject c3 = genRegCrate();
        GameObject c4 = genRegCrate();
        GameObject c5 = genRegCrate();
        GameObject c6 = genRegCrate();
        GameObject p0 = (GameObject)Instantiate(BigPlat01);
        c0.transform.Translate(30.0f, 0.0f, 0);
        c1.transform.Translate(30.0f, 6.45f, 0);
        p0.transform.Translate(30.0f, 0.0f, 0);
        c2.transform.Translate(42.0f, 0.0f, 0);
        c3.transform.Translate(43.76f, 0.0f, 0);
        c4.transform.Translate(42.0f, 1.755f, 0);
        c5.transform.Translate(43.76f, 1.755f, 0);
        c6.transform.Translate(42.875f, 3.51f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(c2);
        generatedParts.Add(c3);
        generatedParts.Add(c4);
        generatedParts.Add(c5);
        generatedParts.Add(c6);
        generatedParts.Add(p0);
    }

    /// <summary>
    /// A three-crate column on a lowered small platform at x 30, then crates on the ground and at
    /// 6.45 over a BigPlat01 at x 42. Coins: a ground pair at x 28 and 32 flanking the column
    /// (0.75), then either a row at y 2.5 centred on x 42 (0.8) or a single coin at x 42 (0.25).
    /// </summary>
    void hard202()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 2 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.75f)
        {
            ObstacleFactory.currCoinsAllowed -= 2;
            wealthCreated += 2;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            g0.transform.Translate(28.0f, 0.0f, 0);
            g1.transform.Translate(32.0f, 0.0f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
        }

        if (ObstacleFactory.currCoinsAllowed >= 3 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.8f)
        {
            ObstacleFactory.currCoinsAllowed -= 3;
            wealthCreated += 3;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            GameObject g2 = genCoin();
            g0.transform.Translate(40.25f, 2.5f, 0);
            g1.transform.Translate(42.0f, 2.5f, 0);
            g2.transform.Translate(43.75f, 2.5f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
            generatedParts.Add(g2);
        }
        else if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.25f)
        {
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(42.0f, 2.5f, 0);

            generatedParts.Add(g0);
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject c2 = genRegCrate();
        GameObject p0 = genSmallPlat();
        GameObject c3 = genRegCrate();
        GameObject c4 = genRegCrate();
        GameObject p1 = (GameObject)Instantiate(BigPlat01);
        // The small platform is shifted down to y -1.45, as in easy004, so the crate column starts
        // at 2.2 instead of 3.65.
        c0.transform.Translate(30.0f, 2.2f, 0);
        c1.transform.Translate(30.0f, 3.95f, 0);
        c2.transform.Translate(30.0f, 5.70f, 0);
        p0.transform.Translate(30.0f, -1.45f, 0);
        c3.transform.Translate(42.0f, 0.0f, 0);
        c4.transform.Translate(42.0f, 6.45f, 0);
        p1.transform.Translate(42.0f, 0.0f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(c2);
        generatedParts.Add(p0);
        generatedParts.Add(c3);
        generatedParts.Add(c4);
        generatedParts.Add(p1);
    }

    /// <summary>
    /// The stations of hard202 in swapped positions: the BigPlat01 station is at x 30, and the
    /// column on a lowered small platform is at x 42.
    /// </summary>
    void hard203()
    {
        generatedParts = new List<GameObject>();

        // The ground pair at x 40 and 44 flanks the column and is checked before the y 2.5 group
        // at x 30. It therefore gets first claim on the budget; with a budget of 3, a successful
        // pair leaves only the single-coin fallback possible.
        if (ObstacleFactory.currCoinsAllowed >= 2 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.75f)
        {
            ObstacleFactory.currCoinsAllowed -= 2;
            wealthCreated += 2;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            g0.transform.Translate(40.0f, 0.0f, 0);
            g1.transform.Translate(44.0f, 0.0f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
        }

        if (ObstacleFactory.currCoinsAllowed >= 3 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.8f)
        {
            ObstacleFactory.currCoinsAllowed -= 3;
            wealthCreated += 3;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            GameObject g2 = genCoin();
            g0.transform.Translate(28.25f, 2.5f, 0);
            g1.transform.Translate(30.0f, 2.5f, 0);
            g2.transform.Translate(31.75f, 2.5f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
            generatedParts.Add(g2);
        }
        else if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.25f)
        {
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(30.0f, 2.5f, 0);

            generatedParts.Add(g0);
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject c2 = genRegCrate();
        GameObject p0 = genSmallPlat();
        GameObject c3 = genRegCrate();
        GameObject c4 = genRegCrate();
        GameObject p1 = (GameObject)Instantiate(BigPlat01);
        c0.transform.Translate(42.0f, 2.2f, 0);
        c1.transform.Translate(42.0f, 3.95f, 0);
        c2.transform.Translate(42.0f, 5.70f, 0);
        p0.transform.Translate(42.0f, -1.45f, 0);
        c3.transform.Translate(30.0f, 0.0f, 0);
        c4.transform.Translate(30.0f, 6.45f, 0);
        p1.transform.Translate(30.0f, 0.0f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(c2);
        generatedParts.Add(p0);
        generatedParts.Add(c3);
        generatedParts.Add(c4);
        generatedParts.Add(p1);
    }

    /// <summary>
    /// A lowered three-crate column at x 29 and a plain three-high column at x 47 with no platform.
    /// The first column gets a possible ground coin pair at x 27 and 31.
    /// </summary>
    void hard204()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 2 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.75f)
        {
            ObstacleFactory.currCoinsAllowed -= 2;
            wealthCreated += 2;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            g0.transform.Translate(27.0f, 0.0f, 0);
            g1.transform.Translate(31.0f, 0.0f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
        }

        // A separate 0.25 roll places one coin at (47, 5.40), above the second column's top crate
        // at 3.51. It only needs whatever budget the pair left.
        if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.25f)
        {
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(47.0f, 5.40f, 0);

            generatedParts.Add(g0);
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject c2 = genRegCrate();
        GameObject p0 = genSmallPlat();
        GameObject c3 = genRegCrate();
        GameObject c4 = genRegCrate();
        GameObject c5 = genRegCrate();
        c0.transform.Translate(29.0f, 2.2f, 0);
        c1.transform.Translate(29.0f, 3.95f, 0);
        c2.transform.Translate(29.0f, 5.70f, 0);
        p0.transform.Translate(29.0f, -1.45f, 0);
        c3.transform.Translate(47.0f, 0.0f, 0);
        c4.transform.Translate(47.0f, 1.755f, 0);
        c5.transform.Translate(47.0f, 3.51f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(c2);
        generatedParts.Add(p0);
        generatedParts.Add(c3);
        generatedParts.Add(c4);
        generatedParts.Add(c5);
    }

    /// <summary>
    /// A three-high column at x 30, then crates on the ground and at 6.45 over a BigPlat01 at x 45.
    /// There are two row-or-single coin groups: one at y 5.40 over the column, and one at y 2.5
    /// centred on x 45.
    /// </summary>
    void hard205()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 3 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.8f)
        {
            ObstacleFactory.currCoinsAllowed -= 3;
            wealthCreated += 3;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            GameObject g2 = genCoin();
            g0.transform.Translate(28.25f, 5.40f, 0);
            g1.transform.Translate(30.0f, 5.40f, 0);
            g2.transform.Translate(31.75f, 5.40f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
            generatedParts.Add(g2);
        }
        else if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.25f)
        {
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(30.0f, 5.40f, 0);

            generatedParts.Add(g0);
        }

        // Each group succeeds on 0.8 for three coins or falls back to 0.25 for one. This second
        // group is limited by what the first one spent.
        if (ObstacleFactory.currCoinsAllowed >= 3 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.8f)
        {
            ObstacleFactory.currCoinsAllowed -= 3;
            wealthCreated += 3;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            GameObject g2 = genCoin();
            g0.transform.Translate(43.25f, 2.5f, 0);
            g1.transform.Translate(45.0f, 2.5f, 0);
            g2.transform.Translate(46.75f, 2.5f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
            generatedParts.Add(g2);
        }
        else if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.25f)
        {
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(45.0f, 2.5f, 0);

            generatedParts.Add(g0);
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject c2 = genRegCrate();
        GameObject c3 = genRegCrate();
        GameObject c4 = genRegCrate();
        GameObject p0 = (GameObject)Instantiate(BigPlat01);
        c0.transform.Translate(30.0f, 0.0f, 0);
        c1.transform.Translate(30.0f, 1.755f, 0);
        c2.transform.Translate(30.0f, 3.51f, 0);
        c3.transform.Translate(45.0f, 0.0f, 0);
        c4.transform.Translate(45.0f, 6.45f, 0);
        p0.transform.Translate(45.0f, 0.0f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(c2);
        generatedParts.Add(c3);
        generatedParts.Add(c4);
        generatedParts.Add(p0);
    }

    /// <summary>
    /// Two three-high crate columns at x 29 and 46, each with its own row-or-single coin group at y
    /// 5.40 centred over it.
    /// </summary>
    void hard206()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 3 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.8f)
        {
            ObstacleFactory.currCoinsAllowed -= 3;
            wealthCreated += 3;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            GameObject g2 = genCoin();
            g0.transform.Translate(27.25f, 5.40f, 0);
            g1.transform.Translate(29.0f, 5.40f, 0);
            g2.transform.Translate(30.75f, 5.40f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
            generatedParts.Add(g2);
        }
        else if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.25f)
        {
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(29.0f, 5.40f, 0);

            generatedParts.Add(g0);
        }

        // With a budget of exactly 3, the first group may take all three coins, after which this
        // group places nothing.
        if (ObstacleFactory.currCoinsAllowed >= 3 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.8f)
        {
            ObstacleFactory.currCoinsAllowed -= 3;
            wealthCreated += 3;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            GameObject g2 = genCoin();
            g0.transform.Translate(44.25f, 5.40f, 0);
            g1.transform.Translate(46.0f, 5.40f, 0);
            g2.transform.Translate(47.75f, 5.40f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
            generatedParts.Add(g2);
        }
        else if (ObstacleFactory.currCoinsAllowed >= 1 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.25f)
        {
            ObstacleFactory.currCoinsAllowed -= 1;
            wealthCreated += 1;
            GameObject g0 = genCoin();
            g0.transform.Translate(46.0f, 5.40f, 0);

            generatedParts.Add(g0);
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject c2 = genRegCrate();
        GameObject c3 = genRegCrate();
        GameObject c4 = genRegCrate();
        GameObject c5 = genRegCrate();
        c0.transform.Translate(29.0f, 0.0f, 0);
        c1.transform.Translate(29.0f, 1.755f, 0);
        c2.transform.Translate(29.0f, 3.51f, 0);
        c3.transform.Translate(46.0f, 0.0f, 0);
        c4.transform.Translate(46.0f, 1.755f, 0);
        c5.transform.Translate(46.0f, 3.51f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(c2);
        generatedParts.Add(c3);
        generatedParts.Add(c4);
        generatedParts.Add(c5);
    }

    /// <summary>
    /// Two three-crate columns on lowered small platforms, at x 42 and x 30. Each column has a 0.75
    /// chance of a ground coin pair 2 units either side of it, and the pair for x 42 is checked
    /// first.
    /// </summary>
    void hard207()
    {
        generatedParts = new List<GameObject>();

        if (ObstacleFactory.currCoinsAllowed >= 2 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.75f)
        {
            ObstacleFactory.currCoinsAllowed -= 2;
            wealthCreated += 2;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            g0.transform.Translate(40.0f, 0.0f, 0);
            g1.transform.Translate(44.0f, 0.0f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
        }

        // Tested against the budget left by the first pair. A budget of 2 or 3 allows at most one
        // pair in total, and 4 or more allows both.
        if (ObstacleFactory.currCoinsAllowed >= 2 && UnityEngine.Random.Range(0.0f, 1.0f) <= 0.75f)
        {
            ObstacleFactory.currCoinsAllowed -= 2;
            wealthCreated += 2;
            GameObject g0 = genCoin();
            GameObject g1 = genCoin();
            g0.transform.Translate(28.0f, 0.0f, 0);
            g1.transform.Translate(32.0f, 0.0f, 0);

            generatedParts.Add(g0);
            generatedParts.Add(g1);
        }

        GameObject c0 = genRegCrate();
        GameObject c1 = genRegCrate();
        GameObject c2 = genRegCrate();
        GameObject p0 = genSmallPlat();
        GameObject c3 = genRegCrate();
        GameObject c4 = genRegCrate();
        GameObject c5 = genRegCrate();
        GameObject p1 = genSmallPlat();
        c0.transform.Translate(42.0f, 2.2f, 0);
        c1.transform.Translate(42.0f, 3.95f, 0);
        c2.transform.Translate(42.0f, 5.70f, 0);
        p0.transform.Translate(42.0f, -1.45f, 0);
        c3.transform.Translate(30.0f, 2.2f, 0);
        c4.transform.Translate(30.0f, 3.95f, 0);
        c5.transform.Translate(30.0f, 5.70f, 0);
        p1.transform.Translate(30.0f, -1.45f, 0);

        generatedParts.Add(c0);
        generatedParts.Add(c1);
        generatedParts.Add(c2);
        generatedParts.Add(p0);
        generatedParts.Add(c3);
        generatedParts.Add(c4);
        generatedParts.Add(c5);
        generatedParts.Add(p1);
    }
}
