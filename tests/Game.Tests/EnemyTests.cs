/*
 * Checks how each enemy kind (soldier, gunner, plane, tank) aims, fires, takes damage and gives
 * score by playing the Game scene frame by frame through the Game helper. Each test calls
 * Game.Load first, which reloads the scene and resets the recorded ad calls, so the objects
 * reached through Scenes belong to that load. Within a test the order of steps matters: Run,
 * Teleport and Seen all advance frames, so every wait also lets the enemies act before the next
 * assertion.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Read through Scenes on every use, so it always gives the player of the latest Game.Load
    /// rather than one kept from an earlier test.
    /// </summary>
    static Player player => Scenes.player;

    [Fact]
    public void SoldierFacesThePlayerAttacksOnceApproachedWithItsMachineGunAndBombsAndDiesForScore()
    {
        Game.Load("Game");
        Game.Run(1.1f, KeyCode.RightArrow);
        Assert.Equal(180, Scenes.enemy.transform.eulerAngles.y);
        // Seen plays up to 120 more frames itself, so this expects no enemy shot for about 3.1
        // seconds of running in all.
        Assert.False(Game.Seen("bulletE", 2));
        Game.Run(0.4f, KeyCode.RightArrow);
        Assert.True(Game.Seen("bulletE", 1.5f));
        Assert.True(Game.Seen("bomE", 1.5f));

        // High above, where no lob reaches, the shell is tossed straight up.
        player.GetComponent<Rigidbody2D>().gravityScale = 0;
        player.transform.position = new Vector3(15, 4, 0);
        Game.Run(2);
        Assert.True(Game.Seen("bomE", 1.5f));
        // An x speed of exactly zero is what marks the shell as thrown straight up.
        Assert.Equal(0, GameObject.FindGameObjectWithTag("bomE").GetComponent<Rigidbody2D>().velocity.x);

        // A grenade-kind shot dropped on the soldier; EachHitKindTakesItsDamage shows it takes all
        // 100 hp at once.
        Game.Spawn(player.bullet[2], Scenes.enemy);
        Game.Run(1 / 60f);
        Assert.True(Game.Played("deadlaze"));
        Game.Run(0.6f);
        Assert.True(Scenes.enemy == null);
        Assert.Equal(100, player.score);
    }

    [Fact]
    public void GunnerFiresTheWeaponOfItsIndexOnceApproached()
    {
        // Weapon index 0 and 1 both give the same "bulletE" tag, so only indices 2 and 3 tell the
        // weapons apart.
        string[] shots = { "bulletE", "bulletE", "fireE", "lazeE" };
        for (int index = 0; index < 4; index++)
        {
            Game.Load("Game");
            Scenes.gunner.indexGun = index;
            Game.Teleport(15.5f);
            Game.Run(1.2f, KeyCode.RightArrow);
            Assert.True(Game.Seen(shots[index], 2));
        }
    }

    [Fact]
    public void PlaneHomesInWhileInViewDropsBombsAndAnyHitKillsIt()
    {
        Game.Load("Game");
        Game.Teleport(27);
        Game.Run(1);
        // Seen from x 27 for one second, the plane is expected to have come within these bounds on
        // both axes.
        Assert.True(Scenes.plane.transform.position.x < 33 && Scenes.plane.transform.position.y < 5);
        // Putting the player under the plane lets the next steps check bombing and the height it
        // keeps above the player.
        Game.Teleport(Scenes.plane.transform.position.x);
        Assert.True(Game.Seen("bomE", 3));
        Assert.True(Scenes.plane.transform.position.y > player.transform.position.y + 1);
        Game.Spawn(player.bullet[0], Scenes.plane);
        Game.Run(0.5f);
        Assert.True(Scenes.plane == null);
        Assert.Equal(100, player.score);
    }

    [Fact]
    public void TankFiresLobsAndLasersAtAnApproachingPlayerAndItsDeathWinsTheGame()
    {
        Game.Load("Game");
        Game.Teleport(79.5f);
        Game.Run(0.6f, KeyCode.RightArrow);
        Assert.True(Game.Seen("bulletE", 2));
        Assert.True(Game.Seen("bomE", 2));
        Assert.True(Game.Seen("lazeE", 2));
        Assert.True(Game.Played("tankrun"));

        // No lob reaches a player behind the tank; turned round, it lobs forward at the player.
        Game.Teleport(92);
        Game.Run(2);
        Assert.False(Game.Seen("bomE", 2));
        // A zero rotation turns the tank round to face the player at x 92.
        Scenes.tank.transform.eulerAngles = Vector3.zero;
        Assert.True(Game.Seen("bomE", 2));
        Assert.True(GameObject.FindGameObjectWithTag("bomE").GetComponent<Rigidbody2D>().velocity.x > 0);

        Game.Spawn(player.bullet[0], Scenes.tank);
        Game.Run(1 / 60f);
        // One plain shot takes 5 of the tank's 100 hp, and the bar at child 1 is 0.65 wide when
        // full, so 0.95 × 0.65 = 0.6175, compared to three decimals.
        Assert.Equal(0.95f * 0.65f, Scenes.tank.transform.GetChild(1).localScale.x, 3);
        // Ten grenades at 10 damage each take the 95 hp left.
        for (int i = 0; i < 10; i++) Game.Spawn(player.bullet[3], Scenes.tank);
        Game.Run(1 / 60f);
        Assert.Contains("loadAndShowAds win_game", a.a.AdConfig.calls);
        Game.Run(2.5f);
        Assert.Equal(1000, player.score);
        Assert.True(Scenes.manager.winPanel.activeSelf);
    }

    [Fact]
    public void EnemiesAttackOnlyOnceThePlayerIsAUnitNearerThanWhenTheyCameIntoView()
    {
        Game.Load("Game");
        // Coming into view at x 5.5, the soldier waits for a unit more: x 6.3 is 0.8 nearer and
        // gets no shot, x 6.7 is 1.2 nearer and does.
        Game.Teleport(5.5f);
        Game.Teleport(6.3f);
        Assert.False(Game.Seen("bulletE", 2));
        Game.Teleport(6.7f);
        Assert.True(Game.Seen("bulletE", 2));
    }

    [Fact]
    public void EachHitKindTakesItsDamage()
    {
        // Damage per hit kind, indexed as player.bullet; the tank's is read from its bar, e.g.
        // kind 3: (100 − 10) / 100 × 0.65 = 0.585.
        float[] soldier = { 25, 30, 100, 100 }, tank = { 5, 6, 8, 10 };
        for (int kind = 0; kind < 4; kind++)
        {
            Game.Load("Game");
            Game.Spawn(player.bullet[kind], Scenes.enemy);
            Game.Spawn(player.bullet[kind], Scenes.gunner);
            Game.Spawn(player.bullet[kind], Scenes.tank);
            Game.Spawn(player.bullet[kind], Scenes.plane);
            Game.Run(1 / 60f);
            Assert.Equal(0, Scenes.plane.hp);
            Assert.Equal(100 - soldier[kind], Scenes.enemy.hp);
            Assert.Equal(100 - soldier[kind], Scenes.gunner.hp);
            Assert.Equal((100 - tank[kind]) / 100 * 0.65f, Scenes.tank.transform.GetChild(1).localScale.x, 3);
        }
    }

    [Fact]
    public void ScoreIsGivenOnceHoweverOftenDeadIsCalled()
    {
        Game.Load("Game");
        foreach (var enemy in new Component[] { Scenes.enemy, Scenes.gunner, Scenes.plane, Scenes.tank })
        {
            enemy.gameObject.SendMessage("Dead");
            enemy.gameObject.SendMessage("Dead");
        }
        Game.Run(1 / 60f);
        // 1300 is one award per enemy: 100 each for soldier, gunner and plane and 1000 for the
        // tank, despite two Dead messages each.
        Assert.Equal(1300, player.score);
    }
}
