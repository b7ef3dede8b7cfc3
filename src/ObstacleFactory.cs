/*
 * Chooses the next obstacle type from a random pool weighted by a running difficulty score, then
 * asks the ObstacleProducer to build it. Start sets the initial coin budget and registers this
 * factory with the producer. Each generateObstacle call fills the pool, picks one entry, raises
 * difficulty by the tier of the pick, and recomputes the static coin budget. Type ids are ints:
 * negative ids are bonus, 0 to 99 easy, 100 to 199 medium, 200 and up hard.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ObstacleFactory : MonoBehaviour
{
    public ObstacleProducer Producer;
    private List<int> lastObstacles = new List<int>();
    private int initialCoinAmount;
    public static int totalCoinsAllowed;
    public static int currCoinsAllowed;
    private float coinsPerObstacle = 2f;
    public static int despawnAddition = 0;
    public static int despawnsTillAddition = 3;
    public static int coinsGenerated = 0;

    private List<int> lastPowerup = new List<int>();

    private int obstaclesGenerated = 0;
    public static float difficulty = 0;

    private List<int> obstaclePool = new List<int>();
    private int maxPoolObstacles = 10;
    private int firstEasyObstacle = 0;
    private float diffIncreaseEasy = 15f;
    private int firstMediumObstacle = 100;
    private float diffIncreaseMedium = 7.5f;
    private int firstHardObstacle = 200;
    private float diffIncreaseHard = 2.5f;
    private int firstBonusObstacle = -1;
    private float diffIncreaseBonus = 2.5f;
    private int lastEasyObstacle = 5;
    private int lastMediumObstacle = 106;
    private int lastHardObstacle = 207;
    private int lastBonusObstacle = -6;
    private float maxSpawnChanceEasy = 0.41f;
    private float maxSpawnChanceMedium = 0.41f;
    private float maxSpawnChanceHard = 0.405f;
    private float spawnChanceBonus = 0.2f;
    private float minSpawnChanceEasy = 0.01f;
    private float minSpawnChanceMedium = 0.01f;
    private float minSpawnChanceHard = 0.005f;
    private float maxDiffEasy = 150f;
    private float maxDiffMedium = 300f;
    private float maxDiffHard = 500f;

    // Use this for initialization
    void Start()
    {
        // Integer Range excludes its upper bound, so the starting budget is 3 to 13 coins.
        initialCoinAmount = UnityEngine.Random.Range(3, 14);
        totalCoinsAllowed = initialCoinAmount;
        currCoinsAllowed = initialCoinAmount;
        Producer.registerParent(this);
    }

    public List<GameObject> generateObstacle()
    {
        obstaclePool.Clear();

        // One id from the tier matching the difficulty is always added first, so the pool is never
        // empty at the final pick.
        if (difficulty < 100)
        {
            // The +1 makes the last id reachable, because integer Range excludes its maximum.
            obstaclePool.Add(UnityEngine.Random.Range(firstEasyObstacle, lastEasyObstacle + 1));
        }
        else if (difficulty < 200)
        {
            obstaclePool.Add(UnityEngine.Random.Range(firstMediumObstacle, lastMediumObstacle + 1));
        }
        else
        {
            obstaclePool.Add(UnityEngine.Random.Range(firstHardObstacle, lastHardObstacle + 1));
        }

       
        // Each bonus id from -1 down to -6 gets its own 20% chance; every loop draws only while
        // the pool holds fewer than 10 ids.
        for (int i = firstBonusObstacle; i >= lastBonusObstacle; i--)
        {
            if (obstaclePool.Count < maxPoolObstacles)
            {
                float chance = UnityEngine.Random.Range(0f, 1f);
                if (chance <= spawnChanceBonus)
                {
                    obstaclePool.Add(i);
                }
            }
        }
        
        for (int i = firstEasyObstacle; i <= lastEasyObstacle; i++)
        {
            if (obstaclePool.Count < maxPoolObstacles)
            {
                if (difficulty < maxDiffEasy)
                {
                    // At difficulty 0 the chance is 0.41 - (0 - 0.01) = 0.42; at 75 it is 0.41 -
                    // (0.205 - 0.01) = 0.215.
                    float currSpawnChance = maxSpawnChanceEasy - (((difficulty / maxDiffEasy) * maxSpawnChanceEasy) - minSpawnChanceEasy);
                    float chance = UnityEngine.Random.Range(0f, 1f);
                    if (chance <= currSpawnChance)
                    {
                        obstaclePool.Add(i);
                    }
                }
                else
                {
                    float chance = UnityEngine.Random.Range(0f, 1f);
                    if (chance <= minSpawnChanceEasy)
                    {
                        obstaclePool.Add(i);
                    }
                }
            }
        }

        for (int i = firstMediumObstacle; i <= lastMediumObstacle; i++)
        {
            if (obstaclePool.Count < maxPoolObstacles)
            {
                if (difficulty < maxDiffMedium)
                {
                    // At difficulty 150 this peaks at 0.41 - 0.01 = 0.40. At 0 the absolute term
                    // is 0.42, giving -0.01, so this loop adds no medium ids.
                    float currSpawnChance = maxSpawnChanceMedium - Mathf.Abs((((difficulty - maxDiffEasy) / maxDiffEasy) * maxSpawnChanceMedium) - minSpawnChanceMedium);
                    float chance = UnityEngine.Random.Range(0f, 1f);
                    if (chance <= currSpawnChance)
                    {
                        obstaclePool.Add(i);
                    }
                }
                else
                {
                    float chance = UnityEngine.Random.Range(0f, 1f);
                    if (chance <= minSpawnChanceMedium)
                    {
                        obstaclePool.Add(i);
                    }
                }
            }
        }

        for (int i = firstHardObstacle; i <= lastHardObstacle; i++)
        {
            if (obstaclePool.Count < maxPoolObstacles)
            {
                if (difficulty < maxDiffHard)
                {
                    // At difficulty 0 this gives 0.405 - 0.005 = 0.40; at 250 it gives 0.405 -
                    // 0.1975 = 0.2075.
                    float currSpawnChance = maxSpawnChanceHard - Mathf.Abs(((difficulty / maxDiffHard) * maxSpawnChanceHard) - minSpawnChanceHard);
                    float chance = UnityEngine.Random.Range(0f, 1f);
                    if (chance <= currSpawnChance)
                    {
                        obstaclePool.Add(i);
                    }
                }
                else
                {
                    float chance = UnityEngine.Random.Range(0f, 1f);
                    if (chance <= maxSpawnChanceHard){
                        obstaclePool.Add(i);
                    }
                }
            }
        }

        // Every pooled id is equally likely, so tiers with more ids in the pool are picked more
        // often.
        int genType = obstaclePool[UnityEngine.Random.Range(0, obstaclePool.Count)];

        // Easier picks raise difficulty faster: 15 for easy, 7.5 for medium, and 2.5 for hard or
        // bonus.
        if (genType < 0)
        {
            difficulty += diffIncreaseBonus;
        }
        else if (genType < 100)
        {
            difficulty += diffIncreaseEasy;
        }
        else if (genType < 200)
        {
            difficulty += diffIncreaseMedium;
        }
        else
        {
            difficulty += diffIncreaseHard;
        }

        // Uses the count before this obstacle. With 3 obstacles already generated, 5 initial coins
        // and no despawn addition, the total is 3 × 2 + 5 = 11, and currCoinsAllowed is 11 minus
        // the coins produced so far.
        totalCoinsAllowed = (int)(obstaclesGenerated * coinsPerObstacle) + initialCoinAmount + despawnAddition;
        currCoinsAllowed = totalCoinsAllowed - (coinsGenerated);
        obstaclesGenerated++;

        // The producer returns an object array with the obstacle's GameObject list at index 0 and
        // its coin count as an int at index 1.
        object[] obReturn = Producer.genObstacle(genType);
        coinsGenerated += (int)obReturn[1];
        return (List<GameObject>)obReturn[0];
    }
}
