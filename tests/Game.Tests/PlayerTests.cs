/*
 * Plays the Game scene to check the player's movement, weapons, pickups, hp and lives as shown on
 * the HUD. Each test starts with Game.Load; steps then press keys or set fields directly and
 * advance frames, reading results from the player's transform, body and HUD texts. Pickup and
 * weapon checks depend on how far the player has run, so their timings only hold in the given
 * order.
 */
using UnityEngine;
using Xunit;

public class PlayerTests
{
    static Player player => Scenes.player;

    [Fact]
    public void ArrowsRunAndTurnWithinTheLevelUpJumpsFromTheGroundOnlyAndAFallCostsHpAndRespawns()
    {
        Game.Load("Game");
        Game.Run(0.5f, KeyCode.RightArrow);
        Assert.InRange(player.transform.position.x, 2.4f, 2.6f);
        Assert.InRange(Scenes.background.transform.position.x, 0.4f, 0.6f);
        Game.Run(0.2f, KeyCode.LeftArrow);
        Assert.InRange(player.transform.position.x, 1.5f, 1.7f);
        // Running left turns the player round to y 180.
        Assert.Equal(180, player.transform.eulerAngles.y);
        Assert.InRange(Scenes.background.transform.position.x, 0.2f, 0.4f);

        var body = player.GetComponent<Rigidbody2D>();
        Game.Press(KeyCode.UpArrow);
        Game.Run(0.3f);
        // Taken mid-jump, 0.3 s after leaving the ground; a second press then must not raise it,
        // as it would if jumping worked in the air.
        float speed = body.velocity.y;
        Game.Press(KeyCode.UpArrow);
        Assert.True(body.velocity.y < speed);
        Game.Run(3f, KeyCode.LeftArrow);
        // After three seconds of running left the player rests at the level's left edge, x −8, on
        // the ground at 0.8; comparing ToString strings rounds both to two decimals.
        Assert.Equal(new Vector3(-8, 0.8f, 0).ToString(), player.transform.position.ToString());

        // Below the level, so this counts as a fall: the next frame shows hp 0 and puts the player
        // back at (0, 1, 0).
        player.transform.position = new Vector3(-8, -7.5f, 0);
        Game.Run(1 / 60f);
        Assert.Equal("0", player.txtlife.text);
        Assert.Equal(new Vector3(0, 1, 0).ToString(), player.transform.position.ToString());
    }

    [Fact]
    public void ZFiresEachWeaponXThrowsAGrenadeQCyclesAndTheHudShowsTheCounts()
    {
        Game.Load("Game");
        Game.Press(KeyCode.Z);
        Assert.Equal(10, GameObject.FindGameObjectWithTag("bullet").GetComponent<Rigidbody2D>().velocity.x);
        // Starting HUD: no ammo, 100 hp, no grenades, no score and the three-lives icon.
        Assert.Equal(new[] { "0", "100", "0", "0", "lives3" },
            new[] { player.txtammo.text, player.txtlife.text, player.txtgrenades.text, player.txtscore.text, player.imagelife.sprite.name });

        Game.Run(1f, KeyCode.RightArrow);
        Assert.Equal("60", player.txtammo.text);
        Game.Run(0.5f, KeyCode.Z);
        // Half a second of holding Z spends 10 to 20 rounds of the 60 picked up.
        Assert.InRange(Ammo(), 40, 50);
        Game.Run(0.4f, KeyCode.RightArrow);
        int ammo = Ammo();
        Game.Run(0.5f, KeyCode.Z);
        // The weapon picked up further on (it fires "fire" shots) spends only 2 or 3 rounds in
        // half a second.
        Assert.InRange(Ammo(), ammo - 3, ammo - 2);
        Assert.NotNull(GameObject.FindGameObjectWithTag("fire"));
        Game.Press(KeyCode.Q);
        Game.Run(0.5f);
        ammo = Ammo();
        Game.Press(KeyCode.Z);
        // After Q cycles to the laser, one press costs exactly one round.
        Assert.Equal(ammo - 1, Ammo());
        Assert.NotNull(GameObject.FindGameObjectWithTag("laze"));

        Game.Press(KeyCode.X);
        Assert.Equal("9", player.txtgrenades.text);
        Assert.NotNull(GameObject.FindGameObjectWithTag("bom"));
    }

    /// <summary>
    /// Parses the HUD text, so it throws if the text is not a whole number.
    /// </summary>
    static int Ammo() => int.Parse(player.txtammo.text);

    [Fact]
    public void PickupsGiveGrenadesAmmoAndHp()
    {
        Game.Load("Game");
        player.hp = 60;
        Game.Run(0.7f, KeyCode.RightArrow);
        // Trace of the pickups met while running: at 0.7 s 10 grenades and 10 ammo, then 60 (+50),
        // then 80 (+20), then hp 60 + 25 = 85 with the hp item removed.
        Assert.Equal("10", player.txtgrenades.text);
        Assert.Equal("10", player.txtammo.text);
        Game.Run(0.2f, KeyCode.RightArrow);
        Assert.Equal("60", player.txtammo.text);
        Game.Run(0.2f, KeyCode.RightArrow);
        Assert.Equal("80", player.txtammo.text);
        Game.Run(0.3f, KeyCode.RightArrow);
        Assert.Equal("85", player.txtlife.text);
        Assert.True(GameObject.FindGameObjectWithTag("itemHP") == null);
    }

    [Fact]
    public void EnemyHitsTakeHpAndAtZeroALifeIsLostUntilTheGameIsOverOnce()
    {
        Game.Load("Game");
        Game.Spawn(Scenes.enemy.bullet[0], player);
        Game.Spawn(Scenes.enemy.bullet[1], player);
        Game.Spawn(Scenes.gunner.bullet[1], player);
        Game.Spawn(Scenes.gunner.bullet[2], player);
        Game.Run(1 / 60f);
        // Four enemy shots landing together take 61 hp: 100 − 61 = 39.
        Assert.Equal("39", player.txtlife.text);

        player.hp = 0;
        Game.Run(0.5f);
        Assert.True(Game.Played("deadlaze"));
        // The icon still shows three lives half a second after hp reaches 0; it changes to two by
        // 0.7 s.
        Assert.Equal("lives3", player.imagelife.sprite.name);
        Game.Run(0.2f);
        Assert.Equal("lives2", player.imagelife.sprite.name);
        Game.Run(0.5f);
        player.hp = 0;
        Game.Run(1.2f);
        Assert.Equal("lives1", player.imagelife.sprite.name);
        Assert.False(Scenes.manager.losePanel.activeSelf);
        player.hp = 0;
        Game.Run(2);
        // Three lost lives end the game; the game-over ad call is expected exactly once though
        // frames keep running for two seconds.
        Assert.Single(a.a.AdConfig.calls.FindAll(c => c == "loadAndShowAds game_over"));
        Assert.True(Scenes.manager.losePanel.activeSelf);
    }

    [Fact]
    public void HpStaysWithinZeroAndAHundredEmptyAmmoFallsBackToThePistolAndALostLifeGivesAGrace()
    {
        Game.Load("Game");
        player.hp = 150;
        Game.Run(1 / 60f);
        Assert.Equal(100, player.hp);

        Game.Run(0.9f, KeyCode.RightArrow);
        Assert.Equal("60", player.txtammo.text);
        Game.Run(2.2f, KeyCode.Z);
        Assert.Equal("0", player.txtammo.text);
        // With the ammo spent the weapon sprite under child 0 is the pistol again.
        Assert.Equal("pistol", player.transform.GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().sprite.name);

        player.hp = -5;
        Game.Run(1 / 60f);
        Assert.Equal(0, player.hp);
        Game.Run(0.7f);
        player.hp = 10;
        Game.Run(1 / 60f);
        // Within the grace after a lost life, hp set to 10 reads 100 on the next frame; half a
        // second later the grace is over and 10 stays.
        Assert.Equal(100, player.hp);
        Game.Run(0.5f);
        player.hp = 10;
        Game.Run(1 / 60f);
        Assert.Equal(10, player.hp);
    }
}
