// Does the part of Unity's scene files and Inspector: builds each scene's objects in code, with the
// project's components wired as the scenes would wire them, and registers the builders with the
// stand-in engine. Art is blank placeholder sprites; the numbers are plain values that make a level
// playable.
using System.Collections.Generic;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The running scene's prefabs by name, for the spawn command.
    /// </summary>
    public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

    /// <summary>
    /// The project's mixer asset, the same in every scene.
    /// </summary>
    static readonly AudioMixer mixer = new AudioMixer();

    public static void Register()
    {
        mixer.SetFloat("Volume", 0f);
        Engine.AddScene("MainMenu", Menu);
        Engine.AddScene("LVL1", Level<spawnGrouping>("greenArmorEn"));
        Engine.AddScene("LVL2", Level<SpawnGrouping2>("EnemyLogic2"));
        Engine.AddScene("LVL3", Level<SpawnGrouping3>("EnemyLogic3"));
        Engine.AddScene("LVL4", Level<SpawnGrouping4>("EnemyLogic4"));
        Engine.AddScene("LVL5", Level<SpawnGrouping5>("EnemyLogic5"));
    }

    static void Menu()
    {
        prefabs.Clear();
        GameObject gm = Manager();
        Make("Menu").AddComponent<MainMenu>();
        Make("Level1").AddComponent<Level1Launcher>();
        Make("Level2").AddComponent<Level2Launcher>();
        Make("Level3").AddComponent<Level3Launcher>();
        Make("Level4").AddComponent<Level4Launcher>();
        Make("Level5").AddComponent<Level5Launcher>();
        Make("Options").AddComponent<closeOptions>().gameObject.SetActive(false);
        settingsMenu settings = Make("Settings").AddComponent<settingsMenu>();
        settings.gm = gm;
        settings.audioMixer = mixer;
        overAllStats shop = Make("Shop").AddComponent<overAllStats>();
        shop.gm = gm;
        shop.armorLVLTXT = Label("ArmorLevel", shop.transform);
        shop.armorLVLCost = Label("ArmorCost", shop.transform);
        shop.weaponLVLTXT = Label("WeaponLevel", shop.transform);
        shop.weaponLVLCost = Label("WeaponCost", shop.transform);
        shop.thrusterLVLTXT = Label("ThrusterLevel", shop.transform);
        shop.thrusterLVLCost = Label("ThrusterCost", shop.transform);
        Label("Cash", null).gameObject.AddComponent<CreditsText>().gm = gm;
        GameSaveManager saves = Make("SaveManager").AddComponent<GameSaveManager>();
        saves.character = new CharacterStats(saves);
        Make("Canvas").AddComponent<keepCanvas>();
    }

    static System.Action Level<TSpawner>(string enemy) where TSpawner : spawnGrouping, new()
    {
        return () =>
        {
            prefabs.Clear();
            GameObject gm = Manager();
            GameHandler handler = gm.GetComponent<GameHandler>();
            handler.shake = Make("Camera");
            handler.shake.AddComponent<Animator>();
            handler.shake.AddComponent<CamShake>();
            handler.healthBar = Make("HealthBar").AddComponent<healthBar>();
            handler.activeGameScreen = Make("GameScreen");
            Label("Points", handler.activeGameScreen.transform).gameObject.AddComponent<moneyPoints>();
            Text levelText = Label("LevelText", handler.activeGameScreen.transform);
            levelText.text = "LEVEL 1";
            levelText.gameObject.AddComponent<LevelText>();
            GameObject banner = Make("LevelBanner", handler.activeGameScreen.transform);
            banner.AddComponent<Animator>();
            banner.AddComponent<LevelReadout>();
            handler.gameOverScreen = Make("GameOverScreen");
            handler.gameOverScreen.SetActive(false);
            Label("FinalScore", handler.gameOverScreen.transform).gameObject.AddComponent<FinalScore>();
            Label("GameOverText", handler.gameOverScreen.transform).gameObject.AddComponent<ActiveUITrans>().gameObject.SetActive(false);

            GameObject player = Make("Player");
            player.tag = "Player1";
            player.AddComponent<Rigidbody2D>();
            player.AddComponent<Collider2D>().radius = 0.5f;
            playerMotion motion = player.AddComponent<playerMotion>();
            motion.moveSpeed = 5f;
            motion.gm = gm;
            motion.mover = Make("MoveStick").AddComponent<Joystick>();
            lookPoint look = Make("LookPoint").AddComponent<lookPoint>();
            look.playerLook = player;
            look.looking = Make("LookStick").AddComponent<Joystick>();

            GameObject effect = Make("BulletEffect");
            effect.AddComponent<bullet1Destroy>();
            Prefab(effect);
            GameObject bullet = Make("Bullet");
            bullet.tag = "Bullets";
            bullet.AddComponent<Collider2D>().radius = 0.2f;
            Bullet shot = bullet.AddComponent<Bullet>();
            shot.lifeTime = 2f;
            shot.destroyEffect = effect;
            Prefab(bullet);
            GameObject enemyBullet = Make("EnemyBullet");
            enemyBullet.AddComponent<Collider2D>().radius = 0.2f;
            enemyBullet.AddComponent<enemyBullet1>().speed = 20f;
            Prefab(enemyBullet);
            GameObject popup = Make("ScorePopup");
            popup.AddComponent<SpriteRenderer>();
            popup.AddComponent<scoreAdditionImage>().spr = Sprites("points", 6);
            Prefab(popup);
            Enemy<greenArmorEn>(1);
            Enemy<EnemyLogic2>(2);
            Enemy<EnemyLogic3>(3);
            Enemy<EnemyLogic4>(4);
            Enemy<EnemyLogic5>(5);
            enemySpawnin timed = Make("TimedSpawner").AddComponent<enemySpawnin>();
            timed.enemyGreenArmor1 = prefabs["greenArmorEn"];
            timed.spawnRate = 4f;
            Prefab(timed.gameObject);

            TSpawner spawner = Make("Spawner").AddComponent<TSpawner>();
            spawner.LVLread = banner;
            spawner.waves = new[] { Wave(1, enemy), Wave(2, enemy), Wave(3, enemy) };
            spawner.spawnPoints = new[]
            {
                Make("SpawnPoint", spawner.transform, -15f, 10f).transform,
                Make("SpawnPoint", spawner.transform, 15f, 10f).transform,
                Make("SpawnPoint", spawner.transform, -15f, -10f).transform,
                Make("SpawnPoint", spawner.transform, 15f, -10f).transform,
            };
            PauseMenu pause = Make("Pause").AddComponent<PauseMenu>();
            pause.pauseMenuUI = Make("PausePanel", pause.transform);
            pause.pauseMenuUI.SetActive(false);
            AudioSource theme = Make("Sound").AddComponent<AudioSource>();
            theme.clip = new AudioClip { name = "Theme1" };
            theme.gameObject.AddComponent<soundManager>().sounds = new[] { theme };
            Make("Ads").AddComponent<AddManager>();
            Make("Splash").AddComponent<closeAll>();
            Make("Canvas").AddComponent<keepCanvas>();
        };
    }

    static GameObject Manager()
    {
        GameObject gm = Make("_GM");
        gm.AddComponent<GameHandler>();
        gm.AddComponent<FirstLoader>().GM = gm;
        return gm;
    }

    /// <summary>
    /// An enemy kind with a fire point for each shot of its volley and a shield child.
    /// </summary>
    static void Enemy<T>(int volley) where T : MonoBehaviour, new()
    {
        GameObject enemy = Make(typeof(T).Name);
        enemy.tag = "Enemy";
        enemy.AddComponent<CapsuleCollider2D>().radius = 0.6f;
        enemy.AddComponent<SpriteRenderer>();
        enemy.AddComponent<Animator>();
        T logic = enemy.AddComponent<T>();
        Set(logic, "stoppingDistance", 5f);
        Set(logic, "retreatDistance", 2.5f);
        Set(logic, "playerInRange", 8f);
        Set(logic, "startTimeBtwShots", 1f);
        Set(logic, "projectile", prefabs["EnemyBullet"]);
        Set(logic, "addPointImage", prefabs["ScorePopup"]);
        for (int i = 1; i <= volley; i++)
        {
            // The enemy's sprite faces away from the player, so its front is local -x; the fire
            // points turn their up axis, along which the shots fly, that way, fanned 10 degrees.
            GameObject point = Make("FirePoint", enemy.transform, -0.8f, 0f);
            point.transform.localRotation = Quaternion.Euler(0f, 0f, 90f + 10f * (i - (volley + 1) / 2f));
            Set(logic, i == 1 ? "firePoint" : "firePoint" + i, point);
        }
        GameObject shield = Make("Shield", enemy.transform);
        shield.AddComponent<SpriteRenderer>();
        shield.SetActive(false);
        Set(logic, "shield", shield);
        if (logic is greenArmorEn)
        {
            ShieldLogic armour = shield.AddComponent<ShieldLogic>();
            Set(armour, "enemy", enemy);
            armour.Shield = Sprites("shield", 4);
        }
        Prefab(enemy);
    }

    static spawnGrouping.Wave Wave(int number, string enemy)
    {
        return new spawnGrouping.Wave { name = "Wave " + number, enemy = prefabs[enemy].transform, count = number + 1, rate = 1f };
    }

    static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f)
    {
        var made = new GameObject(name);
        made.transform.SetParent(parent);
        made.transform.localPosition = new Vector3(x, y, 0f);
        return made;
    }

    static Text Label(string name, Transform parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static void Prefab(GameObject prefab)
    {
        Engine.Prefab(prefab);
        prefabs[prefab.name] = prefab;
    }

    static Sprite[] Sprites(string name, int count)
    {
        var sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = new Sprite { name = name + i };
        }
        return sprites;
    }

    /// <summary>
    /// Sets a field as the Inspector does, private serialized ones too.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
