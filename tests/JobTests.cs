/*
 * Plays each job through the typed commands that Play.Do hands to Program.Execute, then checks the
 * scene name, on-screen texts, save files and log that follow. Every test begins from the fresh
 * launch Play's constructor makes in a save folder of its own, and Play's Dispose fails the test
 * if any logged line holds an exception. Some tests set static fields such as
 * spawnGrouping.diffLvlUp or Advertisement.ready directly to reach a state quickly. LaunchWithSave
 * writes a player file and launches again, so a test can start from saved progress.
 */
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// One test for each job in JOBS.md, played as a player plays it.
/// </summary>
public class JobTests : Play
{
    [Fact]
    public void Job01_FirstStartAndSavedProgress()
    {
        // The constructor's launch found an empty folder, so this wait covers the no-save path:
        // one creation line, no null reference, and a default save on disk.
        Do("wait 0.1");
        Assert.Single(log, line => line == "SaveState not Found New one Created");
        Assert.DoesNotContain(log, line => line.Contains("NullReferenceException"));
        string save = Path.Combine(folder, "player");
        PlayerData saved = SaveSystem.LoadPlayer();
        Assert.Equal(new[] { 1, 1, 1, 0 }, new[] { saved.hpRegen, saved.weaponLVL, saved.bootSpeed, saved.currentStoreCredit });

        // LaunchWithSave writes credit 12345 and level 4 into all three upgrade fields and starts
        // again; the log list is shared by both launches, so the creation line still counting once
        // means the second start found the file.
        LaunchWithSave(12345, 4);
        Do("wait 0.1");
        Assert.Equal(12345, Handler.currentStoreCredit);
        Assert.Equal(4, Handler.moveSpdLVL);
        // The loaded level must reach the shop label text, not only GameHandler's fields.
        Assert.Equal("LVL4", Text("WeaponLevel"));
        Assert.Single(log, line => line == "SaveState not Found New one Created");

        // After the 0.1 wait, 59.7 more makes 59.8 seconds since this launch with no file written
        // yet, and 0.4 more makes 60.2 with one written, which pins the periodic save near one
        // minute.
        File.Delete(save);
        Do("wait 59.7");
        Assert.False(File.Exists(save));
        Do("wait 0.4");
        Assert.Equal(12345, SaveSystem.LoadPlayer().currentStoreCredit);
    }

    [Fact]
    public void Job02_MainMenu()
    {
        // The scene name is read after a single 0.02 wait, so each load must have taken effect by
        // then.
        for (int level = 1; level <= 5; level++)
        {
            Do($"click Menu PlayLVL{level}", "wait 0.02");
            Assert.Equal($"LVL{level}", Scene);
            Do("click _GM GoToMenu", "wait 0.02");
            Assert.Equal("MainMenu", Scene);
        }
        // Find sees active objects only, so Null here means Level3 or Options was hidden or
        // removed by its click handler.
        Do("click Level3 remove");
        Assert.Null(Find("Level3"));
        Do("click Level3 Start");
        Assert.NotNull(Find("Level3"));
        Do("click Options add");
        Assert.NotNull(Find("Options"));
        Do("click Options remove");
        Assert.Null(Find("Options"));
        // In the stub, Application.Quit only sets Engine.QuitRequested, which is what this checks.
        Do("click Menu QuitGame");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void Job03_UpgradeShop()
    {
        // The three purchases together must spend the whole 30000 and raise each upgrade to level
        // 2.
        LaunchWithSave(30000);
        Do("click _GM HPRGN", "click _GM ATKSPDUP", "click _GM MOVESPD", "wait 0.02");
        Assert.Equal(new[] { 2, 2, 2, 0 }, new[] { Handler.HPRgnLVL, Handler.atkSpdLVL, Handler.moveSpdLVL, Handler.currentStoreCredit });
        // Labels are compared exactly, so the differing forms per row (LVL2 against LVL 2, 20K
        // against 20k) are the game's own texts and must stay as they are.
        Assert.Equal(new[] { "LVL2", "UPG 20K", "LVL2", "UPG 20K", "LVL 2", "UPG 20k", "CASH:0" },
            new[] { "ArmorLevel", "ArmorCost", "WeaponLevel", "WeaponCost", "ThrusterLevel", "ThrusterCost", "Cash" }.Select(Text));
        // Buying must also save within the 0.02 wait, as the file read back holds the new levels
        // and zero credit.
        PlayerData saved = SaveSystem.LoadPlayer();
        Assert.Equal(new[] { 2, 2, 2, 0 }, new[] { saved.hpRegen, saved.weaponLVL, saved.bootSpeed, saved.currentStoreCredit });
    }

    [Fact]
    public void Job04_Volume()
    {
        Do("click Settings SetVolume -20");
        // The SetVolume argument -20 must arrive unchanged in the mixer's Volume parameter.
        Find("Settings").GetComponent<settingsMenu>().audioMixer.GetFloat("Volume", out float volume);
        Assert.Equal(-20f, volume);
    }

    [Fact]
    public void Job05_PlayerMovementAndSpeedUpgrade()
    {
        // One second of the move stick held full right must carry the player to x 5.5, checked to
        // two decimals.
        Do("click Menu PlayLVL1", "wait 0.02", "stick move 1 0", "wait 1");
        Assert.Equal(5.5f, Find("Player").transform.position.x, 2);
        Do("stick move 0 0");
        // Kill is run five times so that one MoveUpg click brings the Points text to 0, meaning
        // the upgrade spends all that was earned.
        for (int i = 0; i < 5; i++)
        {
            Kill();
        }
        Do("click Player MoveUpg", "wait 0.02");
        Assert.Equal("0", Text("Points"));
        // The same one second now covers 6.25 down instead of 5.5, which is how the test sees the
        // speed upgrade.
        Do("stick move 0 -1", "wait 1");
        Assert.Equal(-6.25f, Find("Player").transform.position.y, 2);
    }

    [Fact]
    public void Job06_AimPoint()
    {
        // LookPoint's world position must equal the stick values, and after the stick goes back to
        // 0 0 it must keep the last aim at (-0.5, 0.5) rather than snap back.
        Do("click Menu PlayLVL1", "wait 0.02", "stick look 1 0", "wait 0.1");
        Assert.Equal(new Vector2(1f, 0f), (Vector2)Find("LookPoint").transform.position);
        Do("stick look -0.5 0.5", "wait 0.1", "stick look 0 0", "wait 0.1");
        Assert.Equal(new Vector2(-0.5f, 0.5f), (Vector2)Find("LookPoint").transform.position);
    }

    [Fact]
    public void Job07_PlayerBulletAndEffects()
    {
        Do("click Menu PlayLVL1", "wait 0.02");
        Assert.NotNull(Find("Splash"));
        // After one second the bullet clone stands at x 20, rounded to whole units.
        Do("spawn Bullet 0 0 -90", "wait 1");
        Assert.Equal(20f, Find("Bullet(Clone)").transform.position.x, 0);
        // By 2.1 seconds the level's Splash and the bullet are gone, and an effect clone stands
        // between x 40 and 41, about two seconds of flight at 20 per second.
        Do("wait 1.1");
        Assert.Null(Find("Splash"));
        Assert.Null(Find("Bullet(Clone)"));
        Assert.InRange(Find("BulletEffect(Clone)").transform.position.x, 40f, 41f);
        // The effect clone must be gone within 0.6 more seconds.
        Do("wait 0.6");
        Assert.Null(Find("BulletEffect(Clone)"));
    }

    [Fact]
    public void Job08_WavesAndDifficulty()
    {
        // For every level, 3.1 seconds in, the first wave holds exactly one Enemy-tagged object
        // and diffLvlUp is 1; ClearRounds then shoots until it reaches 2.
        for (int level = 1; level <= 5; level++)
        {
            Do($"click Menu PlayLVL{level}", "wait 3.1");
            Assert.Equal(1, spawnGrouping.diffLvlUp);
            Assert.Single(Engine.Objects, o => o.CompareTag("Enemy"));
            ClearRounds(2);
            Do("wait 0.02");
            Assert.Equal(2, spawnGrouping.diffLvlUp);
            // The new stage must show in LevelText and set the NewLVL trigger, which the Animator
            // stub records in setTriggers.
            Assert.Equal("LEVEL 2", Text("LevelText"));
            Assert.Contains("NewLVL", Find("LevelBanner").GetComponent<Animator>().setTriggers);
            Do("click _GM GoToMenu", "wait 0.02");
        }
        // In LVL2 a spawned TimedSpawner must place one greenArmorEn at once and a second within
        // 4.1 more seconds; Count sees only objects active in their hierarchy.
        Do("click Menu PlayLVL2", "wait 0.02", "spawn TimedSpawner 0 0", "wait 0.02");
        Assert.Equal(1, Count("greenArmorEn(Clone)"));
        Do("wait 4.1");
        Assert.Equal(2, Count("greenArmorEn(Clone)"));
    }

    [Fact]
    public void Job09_EnemiesFightAndPay()
    {
        // A greenArmorEn spawned at x 15 comes in to about 11 after 0.5 s, then halts between 4.8
        // and 5, having hurt the player, whose HealthBar scale drops below 1.
        Do("click Menu PlayLVL2", "wait 0.02", "spawn greenArmorEn 15 0", "wait 0.5");
        Assert.Equal(11f, Find("greenArmorEn(Clone)").transform.position.x, 1);
        Do("wait 1.5");
        Assert.InRange(Find("greenArmorEn(Clone)").transform.position.x, 4.8f, 5f);
        Assert.True(Health < 1f);
        // Shoot places a Bullet on the enemy; the kill sets Died, adds 50 to
        // moneyPoints.actualScore and shows a ScorePopup, and the body stays until about half a
        // second later.
        Shoot(Find("greenArmorEn(Clone)"));
        Do("wait 0.02");
        Assert.Contains("Died", Find("greenArmorEn(Clone)").GetComponent<Animator>().setTriggers);
        Assert.Equal(50, moneyPoints.actualScore);
        Assert.NotNull(Find("ScorePopup(Clone)"));
        Do("wait 0.52");
        Assert.Null(Find("greenArmorEn(Clone)"));
        Assert.Equal("50", Text("Points"));

        // At stage 5 the next greenArmorEn carries a shield whose sprite is shield1; the first hit
        // lowers it to shield0 and the second turns the shield off.
        spawnGrouping.diffLvlUp = 5;
        Do("spawn greenArmorEn 30 30", "wait 0.1");
        GameObject shield = Find("greenArmorEn(Clone)").GetComponent<greenArmorEn>().shield;
        Assert.Equal("shield1", shield.GetComponent<SpriteRenderer>().sprite.name);
        Shoot(Find("greenArmorEn(Clone)"));
        Do("wait 0.1");
        Assert.Equal("shield0", shield.GetComponent<SpriteRenderer>().sprite.name);
        Shoot(Find("greenArmorEn(Clone)"));
        Do("wait 0.1");
        Assert.False(shield.activeSelf);
    }

    [Fact]
    public void Job10_EnemyBulletHitsPlayer()
    {
        // An EnemyBullet spawned at (0, -3) must hit within 0.2 s, vanish, take between 0.02 and
        // 0.025 off the bar, and set the camera's Shake trigger.
        Do("click Menu PlayLVL1", "wait 0.02", "spawn EnemyBullet 0 -3", "wait 0.2");
        Assert.Null(Find("EnemyBullet(Clone)"));
        Assert.InRange(Health, 0.975f, 0.98f);
        Assert.Contains("Shake", Find("Camera").GetComponent<Animator>().setTriggers);
    }

    [Fact]
    public void Job11_HealthAndGameOver()
    {
        // Kill earns 50 first, then a direct ptd message with 1 empties the bar; game over must
        // hide GameScreen, show the score, stop the Sound source, set timeScale to 0 and bank the
        // 50 as store credit.
        Do("click Menu PlayLVL1", "wait 0.02");
        Kill();
        Find("_GM").SendMessage("ptd", 1f);
        Do("wait 0.1");
        Assert.Equal(0f, Health);
        Assert.Null(Find("GameScreen"));
        Assert.Equal("SCORE:50", Text("FinalScore"));
        Assert.False(Find("Sound").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(50, SaveSystem.LoadPlayer().currentStoreCredit);
    }

    [Fact]
    public void Job12_RestartMenuQuit()
    {
        Do("click Menu PlayLVL1", "wait 0.02");
        // Restart after death must refill the bar, bring GameScreen back and restart the waves,
        // whose greenArmorEn lies within 17 units of the origin after 4 s.
        Find("_GM").SendMessage("ptd", 1f);
        Do("click _GM Restart", "wait 4");
        Assert.Equal(1f, Health);
        Assert.NotNull(Find("GameScreen"));
        Assert.True(((Vector2)Find("greenArmorEn(Clone)").transform.position).magnitude < 17f);
        Do("click _GM GoToMenu", "wait 0.02");
        Assert.Equal("MainMenu", Scene);
        Do("click _GM QuitGame");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void Job13_PauseAndResume()
    {
        // While paused, a full second of move input leaves the player at x 0; after Resume the
        // same second gives the same 5.5 as Job05.
        Do("click Menu PlayLVL1", "wait 0.02", "click Pause Pause", "stick move 1 0", "wait 1");
        Assert.NotNull(Find("PausePanel"));
        Assert.Equal(0f, Find("Player").transform.position.x);
        Do("click Pause Resume", "wait 1");
        Assert.Null(Find("PausePanel"));
        Assert.Equal(5.5f, Find("Player").transform.position.x, 2);
        Do("click Pause LeaveGame");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void Job14_AdOnKeyE()
    {
        // The first E comes while Advertisement.ready is still false, so nothing counts; once the
        // test sets ready, the next E must show exactly one ad.
        Do("click Menu PlayLVL1", "wait 0.02", "key E", "wait 0.02");
        Assert.Equal(0, Advertisement.shown);
        Advertisement.ready = true;
        Do("key E", "wait 0.04");
        Assert.Equal(1, Advertisement.shown);
    }

    [Fact]
    public void Job15_CharacterStatsAndOneSaveManager()
    {
        // The character save is JSON under gamesave/character_data; a hand-written file with
        // currWpLvl 4 and highestLvlComp 3 must load into GameSaveManager.instance.character.
        string save = Path.Combine(folder, "gamesave", "character_data", "character_save.txt");
        Do("click SaveManager SaveGame");
        Assert.Contains("\"currWpLvl\":0", File.ReadAllText(save));
        File.WriteAllText(save, "{\"currWpLvl\":4,\"highestLvlComp\":3}");
        Do("click SaveManager LoadGame");
        Assert.Equal(4, GameSaveManager.instance.character.currWpLvl);
        Assert.Equal(3, GameSaveManager.instance.character.highestLvlComp);
        // After two round trips to LVL1 and a third entry, one active SaveManager must remain and
        // the static instance must be that very object, so copies brought in by scene loads must
        // not survive.
        for (int i = 0; i < 2; i++)
        {
            Do("click Menu PlayLVL1", "wait 0.02", "click _GM GoToMenu", "wait 0.02");
        }
        Do("click Menu PlayLVL1", "wait 0.02");
        Assert.Equal(1, Count("SaveManager"));
        Assert.Same(GameSaveManager.instance, Find("SaveManager").GetComponent<GameSaveManager>());
    }

    [Fact]
    public void Job16_OneCanvasAcrossScenes()
    {
        // Across a trip to LVL2 and back, exactly one active Canvas must remain each time.
        Do("wait 0.02", "click Menu PlayLVL2", "wait 0.04");
        Assert.Equal(1, Count("Canvas"));
        Do("click _GM GoToMenu", "wait 0.04");
        Assert.Equal(1, Count("Canvas"));
    }
}
