/*
 * Drives game rules directly on components created in code: shop prices per powerup level, the
 * order of world blocks, obstacle producer layouts, and the player's collision handling for coins,
 * powerups and obstacles. The tests build their objects through Make, which records them, and use
 * Main's public static fields as inputs. xUnit creates a new instance for each test, so the field
 * snapshot and the object list belong to one test, and Dispose puts the fields back and destroys
 * the objects afterwards. Collisions are imitated by calling the player's private trigger handler
 * through reflection with a fresh tagged collider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, called in this process where they need no scene. Main's static
/// state is put back after each test.
/// </summary>
public class RuleTests : IDisposable
{
    /// <summary>
    /// Snapshot of every public static field of Main that is not readonly, taken when xUnit
    /// constructs the instance, before the test body runs. Reference-type values are kept as
    /// references, so Dispose restores which object a field points to but not changes made inside
    /// that object.
    /// </summary>
    readonly Dictionary<FieldInfo, object> saved = typeof(Main).GetFields(BindingFlags.Public | BindingFlags.Static)
        .Where(f => !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));

    /// <summary>
    /// Every GameObject created through Make, so Dispose can remove all of them.
    /// </summary>
    readonly List<GameObject> made = new List<GameObject>();

    public void Dispose()
    {
        // Writes each snapshot value back, undoing the inputs the test set on Main and the changes
        // the game code made there.
        foreach (KeyValuePair<FieldInfo, object> field in saved)
            field.Key.SetValue(null, field.Value);
        foreach (GameObject go in made)
        {
            // Unity's Destroy does not take effect at once, so the object is deactivated first to
            // take it out while the destruction is pending.
            go.SetActive(false);
            UnityEngine.Object.Destroy(go);
        }
    }

    GameObject Make(string name)
    {
        GameObject go = new GameObject(name);
        made.Add(go);
        return go;
    }

    /// <summary>
    /// Each tuple holds a powerup's id, its level field in Main and the expected price at levels 0,
    /// 1, 2 and so on. A price of -1 marks a level that cannot be bought, and every list ends with
    /// -1 at its last level. For example, with PWRUP_MULT_LVL set to 2 the coin multiplier costs
    /// 625.
    /// </summary>
    [Fact]
    public void ShopPricesFollowTheLevelsUpToMaxLevel()
    {
        ShopDetailPaneFactory shop = Make("shop").AddComponent<ShopDetailPaneFactory>();
        (int id, FieldInfo level, int[] prices)[] powerups =
        {
            (shop.ID_PWR_COINMULT, typeof(Main).GetField("PWRUP_MULT_LVL"), new[] { 100, 250, 625, 1550, 3850, 9600, -1 }),
            (shop.ID_PWR_COINQUALITY, typeof(Main).GetField("PWRUP_COINQUALITY_LVL"), new[] { 150, 375, 925, 2300, -1 }),
            (shop.ID_PWR_MAXHEALTH, typeof(Main).GetField("PWRUP_MAXHEALTH_LVL"), new[] { -1, 650, 1550, -1 }),
            (shop.ID_PWR_DASH, typeof(Main).GetField("PWRUP_DASH_LVL"), new[] { 150, -1 }),
            (shop.ID_PWR_INVUL, typeof(Main).GetField("PWRUP_INVUL_LVL"), new[] { 50, 125, 300, 750, 1850, 4600, -1 }),
            (shop.ID_PWR_HEALTH, typeof(Main).GetField("PWRUP_HEALTH_LVL"), new[] { 375, 925, -1 }),
            (shop.ID_PWR_MAGNET, typeof(Main).GetField("PWRUP_MAGNET_LVL"), new[] { 50, 125, 300, 750, 1850, 4600, -1 }),
        };
        // The level field is set through reflection before each price query, so each price is
        // checked against the level Main holds at that moment; Dispose restores the field.
        foreach ((int id, FieldInfo level, int[] prices) in powerups)
        {
            for (int lvl = 0; lvl < prices.Length; lvl++)
            {
                level.SetValue(null, lvl);
                Assert.Equal(prices[lvl], shop.powerup_getPrice(id));
            }
        }
        // Character ids run consecutively from ID_CHAR_DEFAULT, and the default character at
        // offset 0 has price -1.
        int[] characterPrices = { -1, 1250, 2250, 4500, 5500, 6500, 7500 };
        for (int i = 0; i < characterPrices.Length; i++)
            Assert.Equal(characterPrices[i], shop.character_getPrice(shop.ID_CHAR_DEFAULT + i));
    }

    [Fact]
    public void WorldBlocksComeInTheirChains()
    {
        WorldBlockFactory blocks = Make("blocks").AddComponent<WorldBlockFactory>();
        // Each prefab is named by its index, so the name of what getNextWorldBlock returns tells
        // which wBlockNN field it came from.
        GameObject[] prefabs = new GameObject[13];
        for (int i = 0; i < 13; i++)
        {
            prefabs[i] = Make(i.ToString());
            typeof(WorldBlockFactory).GetField("wBlock" + i.ToString("00")).SetValue(blocks, prefabs[i]);
        }
        // A fixed seed makes the random chain choices repeat from run to run.
        UnityEngine.Random.InitState(5);
        // next[b] is the block that must follow b. The chains are 1-2-3-4, 5-6-7-8 and 9-10-11-12,
        // and each returns to 0. next[0] is unused because a chain start follows 0.
        int[] next = { -1, 2, 3, 4, 0, 6, 7, 8, 0, 10, 11, 12, 0 };
        int last = int.Parse(blocks.getNextWorldBlock().name);
        Assert.Equal(0, last);
        HashSet<int> chainStarts = new HashSet<int>();
        for (int i = 0; i < 300; i++)
        {
            int block = int.Parse(blocks.getNextWorldBlock().name);
            if (last == 0)
                chainStarts.Add(block);
            else
                Assert.Equal(next[last], block);
            last = block;
        }
        // Over 300 draws from seed 5, all three chain starts follow block 0, and nothing else
        // does.
        Assert.Equal(new[] { 1, 5, 9 }, chainStarts.OrderBy(b => b));
    }

    [Fact]
    public void EveryStartedProducerLaysOutItsOwnParts()
    {
        // With no coins allowed, a layout holds only the crate clone, so the single-part check
        // shows which crate was used.
        ObstacleFactory.currCoinsAllowed = 0;
        foreach (string crate in new[] { "FirstCrate", "SecondCrate" })
        {
            ObstacleProducer producer = Make("producer").AddComponent<ObstacleProducer>();
            // Each producer gets a differently named crate, so a producer that used another's
            // crate would produce the wrong clone name.
            producer.Crate00 = producer.Crate01 = Make(crate);
            Make("model").transform.parent = producer.Crate00.transform;
            // Runs a frame so the new producer is started before genObstacle is called.
            Host.RunFrame();
            List<GameObject> parts = (List<GameObject>)producer.genObstacle(0)[0];
            // The clones are registered so Dispose destroys them.
            made.AddRange(parts);
            Assert.Equal(crate + "(Clone)", Assert.Single(parts).name);
        }
    }

    Player Hitbox()
    {
        Player player = Make("hitbox").AddComponent<Player>();
        // One AudioSource fills every sound field, so each pickup or damage handler has a source
        // to play on.
        player.coinPickupSound = player.speedPowerupPickupSound = player.powerupSound = player.damageTakenSound = player.crateBreakSound = player.gameOverSound = player.gameObject.AddComponent<AudioSource>();
        // Gives Main a fresh challenge pair before any touch, and Dispose restores the previous
        // field value.
        Main.dailyChallenges = DailyChallenge.generateChallengePair();
        return player;
    }

    /// <summary>
    /// Imitates a trigger contact by passing a new object's BoxCollider to the player's private
    /// OnTriggerEnter. The object carries the given tag, and only a Coin gets a Coin component
    /// holding coinValue.
    /// </summary>
    void Touch(Player player, string tag, int coinValue = 0)
    {
        GameObject other = Make(tag);
        other.tag = tag;
        if (tag == "Coin")
            other.AddComponent<Coin>().coinValue = coinValue;
        Collider collider = other.AddComponent<BoxCollider>();
        typeof(Player).GetMethod("OnTriggerEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(player, new object[] { collider });
    }

    [Fact]
    public void CoinsAddTheirValueTimesTheMultiplierOrTheCharacter()
    {
        // Each case is (multiplier frames, multiplier level, dimebag equip state, expected gain)
        // for a coin worth 3. With frames 0 the level is unused and the gain is 3. An active level
        // 4 doubles it to 6, and level 5 triples it to 9. The dimebag alone doubles it to 6. With
        // an active level 6 as well, the gain is 9, not 18, so the two do not stack.
        Player player = Hitbox();
        (int frames, int level, int dimebag, int gain)[] cases = { (0, 5, 0, 3), (100, 4, 0, 6), (100, 5, 0, 9), (0, 0, 1, 6), (100, 6, 1, 9) };
        foreach ((int frames, int level, int dimebag, int gain) in cases)
        {
            Main.PWRUP_MULT_FRAMES = frames;
            Main.PWRUP_MULT_LVL = level;
            Main.CHAR_DIMEBAG_EQUIPSTATE = dimebag;
            int wealth = Main.PlayerWealth, allTime = Main.PlayerWealthAllTime, game = Main.PlayerWealthCurrGame, score = Main.PlayerScore;
            Touch(player, "Coin", 3);
            Assert.Equal(wealth + gain, Main.PlayerWealth);
            Assert.Equal(allTime + gain, Main.PlayerWealthAllTime);
            Assert.Equal(game + gain, Main.PlayerWealthCurrGame);
            // The score rises by 100 for each coin, whatever the multiplier.
            Assert.Equal(score + 100, Main.PlayerScore);
        }
    }

    [Fact]
    public void PowerupsSetTheirFramesByLevel()
    {
        Player player = Hitbox();
        // Magnet level 3 yields 1050 frames, and invulnerability level 6 yields 1500.
        Main.PWRUP_MAGNET_LVL = 3;
        Touch(player, "PowerupMagnet");
        Assert.Equal(1050, Main.PWRUP_MAGNET_FRAMES);
        Main.PWRUP_INVUL_LVL = 6;
        Touch(player, "PowerupInvul");
        Assert.Equal(1500, Main.PWRUP_INVUL_FRAMES);
        // At level 0 the coin multiplier pickup changes nothing, so the frames stay at 7.
        Main.PWRUP_MULT_LVL = 0;
        Main.PWRUP_MULT_FRAMES = 7;
        Touch(player, "PowerupCoinMult");
        Assert.Equal(7, Main.PWRUP_MULT_FRAMES);

        // Two speed pickups give 600 frames and a speed of the default times 1.35, not 1.35
        // squared, so a second pickup does not compound the boost.
        Main.WORLD_SCROLL_SPEED_DEFAULT = -0.2f;
        Touch(player, "PowerupSpeed");
        Touch(player, "PowerupSpeed");
        Assert.Equal(600, Main.PWRUP_SPEED_FRAMES);
        Assert.Equal(-0.2f * 1.35f, Main.WORLD_SCROLL_SPEED);

        // Health pickups stop at PlayerMaxHealth: starting from 1 of 2, two pickups end at 2.
        Main.PlayerMaxHealth = 2;
        Main.PlayerHealth = 1;
        Touch(player, "PowerupHealth");
        Touch(player, "PowerupHealth");
        Assert.Equal(2, Main.PlayerHealth);
    }

    [Fact]
    public void AnObstacleCostsAHeartUnlessInvulnerableOrDashing()
    {
        Player player = Hitbox();
        // With the dash ready and no invulnerability, the hit costs one heart and starts 90 frames
        // of invulnerability.
        Main.PlayerHealth = 3;
        Main.PWRUP_INVUL_FRAMES = 0;
        Main.dashState = Main.DSH_STATE_RDY;
        Touch(player, "Obstacle");
        Assert.Equal(2, Main.PlayerHealth);
        Assert.Equal(90, Main.PWRUP_INVUL_FRAMES);

        // A second hit within those frames costs nothing.
        Touch(player, "Obstacle");
        Assert.Equal(2, Main.PlayerHealth);

        // While dashing, a hit with no invulnerability also costs nothing.
        Main.PWRUP_INVUL_FRAMES = 0;
        Main.dashState = Main.DSH_STATE_DSH;
        Touch(player, "Obstacle");
        Assert.Equal(2, Main.PlayerHealth);
    }
}
