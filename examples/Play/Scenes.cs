// The game's scenes, built in code from the project's scripts with blank placeholder art, as the
// scene files would set them up in Unity.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static MenuDemoControl menu;
    public static GameObject quitPanel;
    public static Player player;
    public static Enemy enemy;
    public static EnemyGun gunner;
    public static Plane plane;
    public static Tank tank;
    public static GameManagerDemo manager;
    public static Background background;

    public static void Register()
    {
        Runtime.Register(0, "Splash", () => Make("splash", 0, 0).AddComponent<splControl>());
        Runtime.Register(1, "Menu", () =>
        {
            quitPanel = Make("quit", 0, 0);
            quitPanel.SetActive(false);
            Menu("Game").MoreGameQuit = quitPanel;
        });
        Runtime.Register(2, "Game", Level);
    }

    public static string Status(float elapsed)
    {
        string status = $"{Runtime.scene} {elapsed:0.00}s";
        if (Runtime.scene == "Game" && player.txtlife.text != null)
        {
            status += $" | player {player.transform.position} hp {player.txtlife.text} ammo {player.txtammo.text}"
                + $" grenades {player.txtgrenades.text} score {player.txtscore.text} lives {player.imagelife.sprite.name}";
            if (manager.winPanel.activeSelf) status += " | win panel";
            if (manager.losePanel.activeSelf) status += " | lose panel";
        }
        if (Runtime.scene == "Menu" && quitPanel.activeSelf) status += " | quit panel";
        return status;
    }

    static MenuDemoControl Menu(string next)
    {
        var loading = Make("loading", 0, 0);
        loading.SetActive(false);
        menu = Make("menu", 0, 0).AddComponent<MenuDemoControl>();
        menu.NextScenes = next;
        menu._loading = loading.AddComponent<LoadingScenesControll>();
        return menu;
    }

    static void Level()
    {
        Menu("Menu");
        var audio = Make("audio", 0, 0).AddComponent<AudioControl>();
        string[] sounds = { "no", "no2", "gun", "laze", "fire", "enemydead", "deadlaze", "tankrun" };
        audio.sounds = sounds.Select(n => Make(n, 0, 0).AddComponent<AudioSource>()).ToArray();
        manager = Make("manager", 0, 0).AddComponent<GameManagerDemo>();
        manager.winPanel = Make("win", 0, 0);
        manager.losePanel = Make("lose", 0, 0);
        manager.winPanel.SetActive(false);
        manager.losePanel.SetActive(false);
        var ground = Make("ground", 42.5f, -0.5f, "ground");
        ground.layer = 8;
        Box(ground, 105, 1, false);
        background = Art(Make("background", 0, 2), "background").AddComponent<Background>();

        GameObject shot = Shot("bullet"), shotE = Shot("bulletE"), grenade = Bomb("bom"), bomb = Bomb("bomE");
        GameObject flame = Beam("fire", 1, 0.3f), flameE = Beam("fireE", 1, 0.3f);
        GameObject laser = Beam("laze", 12, 0.2f), laserE = Beam("lazeE", 12, 0.2f);
        var effect = Make("effectdead", 0, 0);
        effect.AddComponent<DesObj>().timeds = 0.5f;
        effect.AddComponent<ParticleEffect>();
        for (int i = 0; i < 2; i++)
        {
            var particles = Make("particles", 0, 0);
            particles.AddComponent<ParticleRenderer>();
            particles.transform.parent = effect.transform;
        }
        Runtime.Prefab(effect);

        var p = Make("player", 0, 1, "Player");
        p.AddComponent<Rigidbody2D>();
        Box(p, 0.8f, 1.6f, false);
        p.AddComponent<Animator>();
        var arm = Make("arm", 0.2f, 0.2f);
        arm.transform.parent = p.transform;
        var gun = Art(Make("gun", 0.3f, 0), "pistol");
        gun.transform.parent = arm.transform;
        Make("muzzle", 0.4f, 0.05f).transform.parent = gun.transform;
        var camera = Make("camera", 0, 1.2f).AddComponent<Camera>();
        camera.transform.parent = p.transform;
        player = p.AddComponent<Player>();
        player._spGun = new[] { Sprite("pistol"), Sprite("machinegun"), Sprite("flamethrower"), Sprite("laser") };
        player.bullet = new[] { shot, flame, laser, grenade };
        player.effectdead = effect;
        player.txtlife = Make("hp", 0, 0).AddComponent<Text>();
        player.txtammo = Make("ammo", 0, 0).AddComponent<Text>();
        player.txtgrenades = Make("grenades", 0, 0).AddComponent<Text>();
        player.txtscore = Make("score", 0, 0).AddComponent<Text>();
        player.imagelife = Make("lives", 0, 0).AddComponent<Image>();
        player.splife = new[] { Sprite("lives3"), Sprite("lives2"), Sprite("lives1") };

        string[] itemTags = { "itemG", "itemL", "itemM", "itemF", "itemHP" };
        var items = itemTags.Select((tag, i) =>
        {
            var item = Art(Make(tag, 3 + i, 0.25f, tag), tag);
            item.AddComponent<Rigidbody2D>();
            Box(item, 0.5f, 0.5f, false);
            return item;
        }).ToArray();

        var soldier = EnemyObject("soldier", 14, 0.8f, 0.8f, 1.6f, new Vector3(0.5f, 0.2f, 0),
            Clip("dead", 1), Clip("attack", 0.5f, Event("ShootBom", 0.25f), Event("StopAttack", 0.45f)), Clip(null, 1, Event("StartAttack", 0.5f)));
        enemy = soldier.AddComponent<Enemy>();
        enemy.type = 1;
        enemy.bullet = new[] { shotE, bomb };
        enemy.item = items;
        enemy.effectdead = effect;

        var gunman = EnemyObject("gunner", 24, 0.8f, 0.8f, 1.6f, new Vector3(0.5f, 0.2f, 0),
            Clip("dead", 1), Clip(null, 0.1f, Event("ShootAttackDown", 0.05f)));
        gunner = gunman.AddComponent<EnemyGun>();
        gunner.bullet = new[] { shotE, flameE, laserE };
        gunner.item = items;
        gunner.effectdead = effect;

        var flyer = EnemyObject("plane", 34, 5, 1.5f, 0.8f, new Vector3(0, -0.5f, 0),
            Clip("dead", 1), Clip("attack", 0.5f, Event("ShootBom", 0.2f), Event("StopAttack", 0.45f)));
        plane = flyer.AddComponent<Plane>();
        plane.bullet = bomb;
        plane.item = items;

        var boss = EnemyObject("tank", 88, 1.2f, 3, 2.4f, new Vector3(1.5f, 0.3f, 0),
            Clip("dead", 1), Clip(null, 2, Event("Opentank", 0, "tankrun"), Event("StartAttack", 0.2f), Event("StopAttack", 0.6f),
                Event("ShootBom", 0.8f), Event("ShootAttackDown", 1.2f), Event("Stoptank", 1.9f, "tankrun")));
        boss.transform.eulerAngles = new Vector3(0, 180, 0);
        Art(Make("health", 0, 1.6f), "health").transform.parent = boss.transform;
        tank = boss.AddComponent<Tank>();
        tank.hpdf = 100;
        tank.bullet = new[] { shotE, bomb, laserE };
    }

    static GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static Sprite Sprite(string name) => new Sprite { name = name };

    static GameObject Art(GameObject go, string sprite)
    {
        go.AddComponent<SpriteRenderer>().sprite = Sprite(sprite);
        return go;
    }

    static void Box(GameObject go, float width, float height, bool trigger)
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
    }

    static AnimationEvent Event(string function, float time, string parameter = null) =>
        new AnimationEvent { functionName = function, time = time, stringParameter = parameter };

    static AnimationClip Clip(string whileBool, float length, params AnimationEvent[] events) =>
        new AnimationClip { name = whileBool, length = length, events = events };

    /// <summary>An enemy with its trigger box, art, animations and muzzle (child 0).</summary>
    static GameObject EnemyObject(string name, float x, float y, float width, float height, Vector3 muzzle, params AnimationClip[] clips)
    {
        var go = Art(Make(name, x, y, "enemy"), name);
        Box(go, width, height, true);
        go.AddComponent<Animator>().clips = clips;
        Make("muzzle", muzzle.x, muzzle.y).transform.parent = go.transform;
        return go;
    }

    /// <summary>A moving projectile prefab that plays "no" when it stops and removes itself at its end.</summary>
    static GameObject Projectile(string tag, float gravity)
    {
        var go = Art(Make(tag, 0, 0, tag), tag);
        go.AddComponent<Rigidbody2D>().gravityScale = gravity;
        Box(go, 0.2f, 0.2f, true);
        go.AddComponent<Animator>().clips = new[] { Clip("no", 0.3f, Event("Des", 0.25f)) };
        return go;
    }

    static GameObject Shot(string tag)
    {
        var go = Projectile(tag, 0);
        go.AddComponent<Bullet>();
        return Runtime.Prefab(go);
    }

    static GameObject Bomb(string tag)
    {
        var go = Projectile(tag, 1);
        go.AddComponent<Bom>();
        return Runtime.Prefab(go);
    }

    /// <summary>A flame or laser prefab that removes itself after its time.</summary>
    static GameObject Beam(string tag, float width, float time)
    {
        var go = Art(Make(tag, 0, 0, tag), tag);
        go.AddComponent<Rigidbody2D>().gravityScale = 0;
        Box(go, width, 0.4f, true);
        go.AddComponent<DesObj>().timeds = time;
        return Runtime.Prefab(go);
    }
}
