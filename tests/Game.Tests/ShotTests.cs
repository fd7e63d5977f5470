/*
 * Checks what shots, grenades and bombs do when they meet the ground, each other or characters,
 * and how effects clean up, by spawning them at chosen points in the Game scene and advancing
 * frames. A shot counts as stopped when it is removed or its body is fully frozen. The static x
 * keeps spawned targets apart across calls within a test.
 */
using UnityEngine;
using Xunit;

public class ShotTests
{
    static Player player => Scenes.player;

    /// <summary>
    /// FreezeAll on the body is how a landed shot is held in place.
    /// </summary>
    static bool Frozen(GameObject shot) => shot.GetComponent<Rigidbody2D>().constraints == RigidbodyConstraints2D.FreezeAll;

    [Fact]
    public void ShotsStopOrGoWhereTheyHitAndBombsExplodeWithTheirSound()
    {
        Game.Load("Game");
        // At y 0.1 the shot is at ground height, so it freezes with the "no" flag set and is gone
        // within 0.3 s.
        var grounded = Game.Spawn(player.bullet[0], 2, 0.1f);
        Game.Press(KeyCode.Z);
        var flying = GameObject.FindGameObjectWithTag("bullet");
        var far = Game.Spawn(player.bullet[0], 12, 2);
        var hit = Game.Spawn(Scenes.enemy.bullet[0], 3, 3);
        Game.Spawn(player.bullet[0], 3, 3);
        // An enemy shot at ground height is removed on the first frame instead of freezing like
        // the player's.
        var landed = Game.Spawn(Scenes.enemy.bullet[0], 4, 0.1f);
        Game.Run(1 / 60f);
        Assert.True(Frozen(grounded) && grounded.GetComponent<Animator>().GetBool("no"));
        Assert.True(far == null && hit == null && landed == null);
        Game.Run(0.3f);
        Assert.True(grounded == null);
        Game.Run(0.6f);
        Assert.True(flying == null);

        var grenade = Game.Spawn(player.bullet[3], 5, 1);
        var bomb = Game.Spawn(Scenes.enemy.bullet[1], 6, 1);
        Game.Run(0.5f);
        // Grenade and bomb both freeze on landing and each plays its own sound before being
        // removed 0.3 s later.
        Assert.True(Frozen(grenade) && Frozen(bomb));
        Assert.True(Game.Played("no") && Game.Played("no2"));
        Game.Run(0.3f);
        Assert.True(grenade == null && bomb == null);
    }

    /// <summary>
    /// Reset to 2 by the test; each InTheAir call adds 1.5 first, so targets go to x 3.5, 5, 6.5
    /// and so on without overlapping.
    /// </summary>
    static float x;

    /// <summary>Whether the kind stops, or is removed, where it meets the other object.</summary>
    static bool Stops(GameObject kind, GameObject other)
    {
        // The copy is spawned on the other object's spot, checked after one frame, then destroyed
        // so it cannot hit anything in the next check.
        var shot = Game.Spawn(kind, other.transform.position.x, other.transform.position.y);
        Game.Run(1 / 60f);
        bool stops = shot == null || Frozen(shot);
        Object.Destroy(shot);
        return stops;
    }

    static GameObject InTheAir(GameObject kind) => Game.Spawn(kind, x += 1.5f, 4);

    [Fact]
    public void EachSidesShotsAndBombsPassThroughTheirOwnAndStopOnTheRest()
    {
        Game.Load("Game");
        Game.Teleport(8);
        x = 2;
        GameObject shot = player.bullet[0], grenade = player.bullet[3], shotE = Scenes.enemy.bullet[0], bomb = Scenes.enemy.bullet[1];
        Assert.False(Stops(shot, player.gameObject));
        Assert.False(Stops(shot, InTheAir(shot)));
        Assert.True(Stops(shot, InTheAir(shotE)));
        Assert.False(Stops(grenade, player.gameObject));
        Assert.False(Stops(grenade, InTheAir(grenade)));
        Assert.True(Stops(grenade, InTheAir(shot)));
        Assert.False(Stops(bomb, Scenes.enemy.gameObject));
        Assert.False(Stops(bomb, InTheAir(bomb)));
        Assert.True(Stops(bomb, player.gameObject));
        Assert.False(Stops(shotE, Scenes.enemy.gameObject));
        Assert.False(Stops(shotE, InTheAir(shotE)));
        Assert.True(Stops(shotE, InTheAir(shot)));
    }

    [Fact]
    public void EffectsDrawParticlesOnTheCharacterLayerAndRemoveThemselvesAfterTheirTime()
    {
        Game.Load("Game");
        var effect = Game.Spawn(player.effectdead, player);
        Game.Run(1 / 60f);
        Assert.Equal("charater", effect.transform.GetChild(0).GetComponent<ParticleRenderer>().sortingLayerName);
        Assert.Equal("charater", effect.transform.GetChild(1).GetComponent<ParticleRenderer>().sortingLayerName);
        Game.Run(0.45f);
        Assert.False(effect == null);
        Game.Run(0.1f);
        // The effect is expected to go between 0.45 and 0.55 s after it starts.
        Assert.True(effect == null);
    }
}
