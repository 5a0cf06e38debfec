/*
 * Exercises the game's rules through the Play harness, which relaunches scenes, runs scripted
 * command strings, spawns prefabs and reads state from Handler, GameHandler, moneyPoints,
 * spawnGrouping and animator triggers. Each fact sets up a level or save and drives input or time.
 * It then asserts prices, stat tables, stage progression, enemy movement, health regeneration,
 * game over and ad display. The Advertisement ready flag and shown count are set and read
 * directly.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// The rules, branches and error paths the jobs rest on.
/// </summary>
public class RuleTests : Play
{
    /// <summary>
    /// Reads the armor, weapon and thruster upgrade levels in a fixed order so one array comparison
    /// checks all three at once.
    /// </summary>
    static int[] Levels()
    {
        return new[] { Handler.HPRgnLVL, Handler.atkSpdLVL, Handler.moveSpdLVL };
    }

    [Fact]
    public void UpgradesCostTenThousandPerLevelStopAtTenAndRefuseShortCredit()
    {
        // Button names and cost labels are paired by index, so both arrays must stay in the same
        // order.
        string[] upgrades = { "HPRGN", "ATKSPDUP", "MOVESPD" };
        string[] costs = { "ArmorCost", "WeaponCost", "ThrusterCost" };
        for (int u = 0; u < 3; u++)
        {
            for (int level = 1; level <= 10; level++)
            {
                // For example, level 3 costs 30000, and its label reads "UPG 30K".
                int price = level * 10000;
                // One credit short of the price, the click must change nothing: neither the credit
                // nor any of the three levels, which the save sets to the same value.
                LaunchWithSave(price - 1, level);
                Do("wait 0.02", "click _GM " + upgrades[u]);
                Assert.Equal(level < 10 ? "UPG " + level + "0K" : "MAX LVL", Text(costs[u]), ignoreCase: true);
                Assert.Equal(price - 1, Handler.currentStoreCredit);
                Assert.Equal(new[] { level, level, level }, Levels());

                LaunchWithSave(price, level);
                Do("click _GM " + upgrades[u]);
                // At level 10 the upgrade is capped, so exact credit is kept rather than spent.
                Assert.Equal(level < 10 ? 0 : price, Handler.currentStoreCredit);
                // Only the clicked upgrade rises by one below the cap, and the other two stay put.
                Assert.Equal(Enumerable.Range(0, 3).Select(i => i == u && level < 10 ? level + 1 : level), Levels());
            }
        }
    }

    [Fact]
    public void InRunUpgradesCostMoreEachTimeAndAreRefusedForTooFewPoints()
    {
        QuietLevel();
        moneyPoints.scoreValue = 1000;
        // Three purchases from 1000 leave 250, so they cost 750 together.
        Do("click Player MoveUpg", "click Player MoveUpg", "click Player MoveUpg");
        Assert.Equal(250, moneyPoints.scoreValue);
        Assert.Equal(750, playerMotion.playerMoveCost);
        Do("stick move 1 0", "wait 1", "stick move 0 0");
        Assert.Equal(7f, Find("Player").transform.position.x, 2);

        moneyPoints.scoreValue = 1000;
        // The 0.01 argument is passed with each click, and the three purchases again total 750
        // points.
        Do("click _GM RegenIncrease 0.01", "click _GM RegenIncrease 0.01", "click _GM RegenIncrease 0.01");
        Assert.Equal(250, moneyPoints.scoreValue);
        Assert.Equal(750, GameHandler.healthCost);
        Find("_GM").SendMessage("ptd", 0.5f);
        Do("wait 1");
        // The band is higher than the one in the unupgraded regeneration test, so the purchases
        // raised the rate.
        Assert.InRange(Health, 0.525f, 0.527f);
    }

    [Fact]
    public void EnemyStatsAndKillRewardsFollowTheStage()
    {
        // Each array is indexed by stage minus one, covering stages 1 to 6.
        var kinds = new (string name, int[] hp, float[] speed, float[] reload, int[] reward)[]
        {
            ("greenArmorEn", new[] { 1, 2, 2, 2, 3, 3 }, new[] { 8f, 9, 10, 11, 12, 12 }, new[] { 0.85f, 0.8f, 0.7f, 0.6f, 0.5f, 0.5f }, new[] { 50, 60, 70, 80, 90, 100 }),
            ("EnemyLogic2", new[] { 1, 2, 2, 2, 3, 3 }, new[] { 8f, 9, 10, 11, 12, 12 }, new[] { 0.85f, 0.8f, 0.7f, 0.6f, 0.5f, 0.5f }, new[] { 60, 60, 70, 80, 90, 100 }),
            ("EnemyLogic3", new[] { 2, 2, 3, 3, 4, 4 }, new[] { 8f, 9, 10, 11, 12, 12 }, new[] { 0.85f, 0.8f, 0.7f, 0.6f, 0.5f, 0.5f }, new[] { 70, 80, 90, 100, 110, 120 }),
            ("EnemyLogic4", new[] { 1, 2, 2, 2, 3, 3 }, new[] { 8f, 9, 10, 11, 12, 12 }, new[] { 0.85f, 0.8f, 0.7f, 0.6f, 0.5f, 0.5f }, new[] { 70, 80, 90, 100, 110, 120 }),
            ("EnemyLogic5", new[] { 2, 2, 3, 3, 4, 4 }, new[] { 8f, 9, 10, 11, 13, 13 }, new[] { 0.7f, 0.6f, 0.55f, 0.5f, 0.4f, 0.4f }, new[] { 90, 100, 100, 100, 100, 100 }),
        };
        QuietLevel();
        foreach (var kind in kinds)
        {
            for (int stage = 1; stage <= 6; stage++)
            {
                spawnGrouping.diffLvlUp = stage;
                Do($"spawn {kind.name} 30 30", "wait 0.02");
                GameObject enemy = Newest(kind.name + "(Clone)");
                // Single throws unless the spawned enemy carries exactly one MonoBehaviour, the
                // one whose public fields are read by reflection.
                MonoBehaviour logic = enemy.GetComponents<MonoBehaviour>().Single();
                object Field(string name) => logic.GetType().GetField(name).GetValue(logic);
                Assert.Equal(kind.hp[stage - 1], Field("HP"));
                Assert.Equal(kind.speed[stage - 1], Field("speed"));
                Assert.Equal(kind.reload[stage - 1], Field("startTimeBtwShots"));
                int points = moneyPoints.scoreValue;
                // Firing exactly HP shots checks that the enemy survives every hit but the last.
                for (int hit = 1; hit <= kind.hp[stage - 1]; hit++)
                {
                    Assert.DoesNotContain("Died", enemy.GetComponent<Animator>().setTriggers);
                    Shoot(enemy);
                    Do("wait 0.02");
                }
                Assert.Contains("Died", enemy.GetComponent<Animator>().setTriggers);
                // The reward is the score gained during the kill, not the total score.
                Assert.Equal(kind.reward[stage - 1], moneyPoints.scoreValue - points);
                Do("wait 0.5");
            }
        }
    }

    [Fact]
    public void FinishedRoundsRaiseTheStageAndTheBannerAndTextFollow()
    {
        // The Finished trigger must fire between 3.9 and 4.1 seconds after starting level 1.
        Do("click Menu PlayLVL1", "wait 3.9");
        Assert.DoesNotContain("Finished", Find("LevelBanner").GetComponent<Animator>().setTriggers);
        Do("wait 0.2");
        Assert.Contains("Finished", Find("LevelBanner").GetComponent<Animator>().setTriggers);
        for (int stage = 2; stage <= 6; stage++)
        {
            ClearRounds(stage);
            Do("wait 0.02");
            Assert.Equal(stage, spawnGrouping.diffLvlUp);
            // Stage 6 shows "ENDLESS" instead of a level number.
            Assert.Equal(stage < 6 ? "LEVEL " + stage : "ENDLESS", Text("LevelText"));
            // Right after a stage change, NewLVL is the only trigger set on the banner.
            Assert.Equal(new[] { "NewLVL" }, Find("LevelBanner").GetComponent<Animator>().setTriggers);
        }
        Do("wait 5.1");
        Assert.Contains("Finished", Find("LevelBanner").GetComponent<Animator>().setTriggers);
    }

    [Fact]
    public void EnemyBulletsGetFasterWithTheStage()
    {
        float[] speeds = { 21f, 30f, 35f, 42f, 45f, 48f };
        QuietLevel();
        for (int stage = 1; stage <= 6; stage++)
        {
            spawnGrouping.diffLvlUp = stage;
            Do($"spawn EnemyBullet {10 * stage} 0", "wait 0.1");
            // The bullet starts at y 0 and moves for 0.1 s, so at stage 3 it must be at 35 × 0.1 =
            // 3.5.
            Assert.Equal(speeds[stage - 1] * 0.1f, Newest("EnemyBullet(Clone)").transform.position.y, 3);
        }
    }

    [Fact]
    public void EnemiesChaseHoldOrRetreatByDistanceAndFireInASquareRange()
    {
        QuietLevel();
        Do("spawn greenArmorEn 10 0", "spawn greenArmorEn 0 4", "spawn greenArmorEn -2 0", "wait 0.02");
        float[] distances = Engine.Objects.Where(o => o.name == "greenArmorEn(Clone)").Select(e => ((Vector2)e.transform.position).magnitude).ToArray();
        // From 10 the enemy closes 0.16 in 0.02 s, which matches the stage-1 speed of 8. At 4 it
        // holds, and from 2 it backs off by the same 0.16.
        Assert.Equal(9.84f, distances[0], 3);
        Assert.Equal(4f, distances[1], 3);
        Assert.Equal(2.16f, distances[2], 3);

        Launch();
        QuietLevel();
        // Narrowing the prefab's firing range before spawning makes every later spawn use it.
        Scenes.prefabs["greenArmorEn"].GetComponent<greenArmorEn>().playerInRange = 4f;
        Do("spawn greenArmorEn 4.5 0", "wait 2");
        Assert.Equal(1f, Health);
        // This spot lies about 4.95 away, outside a circle of 4, yet it still deals damage. The
        // range is therefore checked per axis.
        Do("spawn greenArmorEn 3.5 3.5", "wait 2");
        Assert.True(Health < 1f);
    }

    [Fact]
    public void HealthRegeneratesUpToFullAndTheGameEndsOnce()
    {
        QuietLevel();
        Find("_GM").SendMessage("ptd", 0.5f);
        Do("wait 1");
        Assert.InRange(Health, 0.505f, 0.507f);
        Do("wait 90");
        // After a long wait, regeneration stops at full health and does not go past 1.
        Assert.Equal(1f, Health);
        Find("_GM").SendMessage("ptd", 0.6f);
        // The first 0.6 hit from full health leaves 0.4, so the game continues.
        Assert.DoesNotContain("Game Over", log);
        Find("_GM").SendMessage("ptd", 0.6f);
        Find("_GM").SendMessage("ptd", 0.6f);
        // The later hits push health below zero, but "Game Over" is logged only once.
        Assert.Single(log, line => line == "Game Over");
    }

    [Fact]
    public void TheGameOverAdShowsOnlyAfterItsCooldownAndWhenReady()
    {
        // The cases are too early, late but not ready, and late and ready; only the last shows an
        // ad.
        foreach ((float seconds, bool ready, int shown) in new[] { (10f, true, 0), (31f, false, 0), (31f, true, 1) })
        {
            // Each case relaunches, so the wait is measured from a fresh start.
            Launch();
            QuietLevel();
            Advertisement.ready = ready;
            Do($"wait {seconds}");
            Find("_GM").SendMessage("ptd", 1f);
            Assert.Equal(shown, Advertisement.shown);
        }
    }
}
