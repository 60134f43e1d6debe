using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static System.MathF;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Do treats Play as a button press only while a ButtonManager is in the scene, and Begin puts
    /// one there by loading the menu.
    /// </summary>
    static void Play()
    {
        Program.Begin();
        Program.Do("Play");
    }

    /// <summary>
    /// Matches the exact name, so clones need their "(Clone)" suffix. It returns an empty array
    /// when nothing matches, so Single and Empty can assert counts.
    /// </summary>
    static GameObject[] Named(string name) => Engine.objects.Where(o => o.name == name).ToArray();

    /// <summary>
    /// Euler z lies in [0, 360), so a turn of -90 degrees reads as 270 and facing left reads as 90.
    /// </summary>
    static float Angle(GameObject obj) => obj.transform.rotation.eulerAngles.z;

    static Vector3 Position(GameObject obj) => obj.transform.position;

    [Fact]
    public void PlayFromTheMenuLoadsTheGameAndQuitEndsIt()
    {
        Play();
        Assert.Null(Object.FindObjectOfType<ButtonManager>());
        Assert.Equal(new Vector3(0, 0, 0), Position(GameObject.Find("Player(Clone)")));

        // The menu is loaded again so that Do sees a ButtonManager. quit is static and is cleared
        // first, so only Quit can make the assertion pass.
        Program.Begin();
        Application.quit = false;
        Program.Do("Quit");
        Assert.True(Application.quit);
    }

    [Fact]
    public void PlayerRespawnsAtTheSpawnerOneSecondAfterDying()
    {
        Play();
        Object.Destroy(Named("Player(Clone)").Single());
        // After 50 frames, one second, there is still no player; two frames later one stands at
        // the spawner's origin, so the respawn falls between them.
        Program.Do("50");
        Assert.Empty(Named("Player(Clone)"));
        Program.Do("2");
        Assert.Equal(new Vector3(0, 0, 0), Position(Named("Player(Clone)").Single()));
    }

    [Fact]
    public void PlayerMovesByTheAxesAndFacesItsKeys()
    {
        Program.Begin();
        GameObject player = Object.Instantiate(Program.Player);
        // One second with W and D held moves 10 units on each axis, and facing up-right reads as
        // 315.
        Program.Do("W D 50");
        Assert.Equal(10, Position(player).x, 3);
        Assert.Equal(10, Position(player).y, 3);
        Assert.Equal(315, Angle(player), 3);
        Program.Do("1");
        Assert.Equal(315, Angle(player), 3);
        Program.Do("W RightArrow 1");
        Assert.Equal(270, Angle(player), 3);
        Program.Do("S D 1");
        Assert.Equal(225, Angle(player), 3);
    }

    [Fact]
    public void PlayerShootsAheadEveryQuarterSecondAndThreeAtOnceAfterThirtySeconds()
    {
        Program.Begin();
        GameObject player = Object.Instantiate(Program.Player);
        // One frame with A held turns the player to face left, at 90 degrees, so the shots can be
        // checked against that facing.
        Program.Do("A 1");
        Program.Do("Space 12");
        GameObject bullet = Named("Bullet(Clone)").Single();
        Assert.Equal(Position(player).x - 0.5f, Position(bullet).x, 3);
        Assert.Equal(90, Angle(bullet), 3);
        // After 24 frames with Space held there is still one bullet, and after 25 there are two,
        // which fits a quarter-second gap.
        Program.Do("Space 12");
        Assert.Single(Named("Bullet(Clone)"));
        Program.Do("Space 1");
        Assert.Equal(2, Named("Bullet(Clone)").Length);

        // 1500 frames are 30 seconds. After that, a shot gives three Shrooms at 70, 90 and 110
        // degrees, 20 degrees either side of the facing.
        Program.Do("1500");
        Program.Do("Space 13");
        Assert.Equal(new[] { 70f, 90f, 110f }, Named("Shrooms(Clone)").Select(s => Round(Angle(s))).OrderBy(a => a));
    }

    [Fact]
    public void ShotsAndEnemiesFlyAlongTheirFacingAtTheirTagsSpeedAndShotsExpire()
    {
        Program.Begin();
        // Euler(0, 0, -90) turns up (0, 1) to face +x. Each object's x after 50 frames, one
        // second, is therefore its speed: 25 for a bullet, 15 for an enemy bullet, 5 for an enemy.
        Quaternion right = Quaternion.Euler(0, 0, -90);
        GameObject shot = Object.Instantiate(Program.Bullet, new Vector3(0, 0), right);
        GameObject enemyShot = Object.Instantiate(Program.EnemyBullet, new Vector3(0, 5), right);
        GameObject enemy = Object.Instantiate(Program.Enemy, new Vector3(0, -5), right);
        Program.Do("50");
        Assert.Equal(25, Position(shot).x, 2);
        Assert.Equal(15, Position(enemyShot).x, 2);
        Assert.Equal(5, Position(enemy).x, 2);
        // The enemy bullet is alive at 74 frames and gone at 76, about 1.5 seconds; the bullet is
        // alive at 247 and gone by 252, about 5 seconds.
        Program.Do("24");
        Assert.True(enemyShot != null);
        Program.Do("2");
        Assert.True(enemyShot == null);
        Program.Do("171");
        Assert.True(shot != null);
        Program.Do("5");
        Assert.True(shot == null);
    }

    [Fact]
    public void EnemyWavesComeAtTheEdgesSoonerEachTimeThenGrow()
    {
        // A fixed seed makes the spawn positions repeat. The loop steps frames until a wave of
        // three appears, and it counts as a wave the enemies not seen on an earlier frame.
        Random.InitState(7);
        Play();
        var seen = new HashSet<GameObject>();
        var waves = new List<(int frame, int size)>();
        for (int frame = 0; !waves.Any(w => w.size == 3); frame++, Engine.Frame())
        {
            GameObject[] fresh = Named("Enemy(Clone)").Where(seen.Add).ToArray();
            foreach (Vector3 p in fresh.Select(Position))
            {
                // Each new enemy lies in a band outside the view: 16 to 18 units above or below,
                // or 22 to 24 units to either side.
                Assert.True(Abs(p.x) <= 24 && Abs(p.y) >= 16 && Abs(p.y) <= 18
                    || Abs(p.x) >= 22 && Abs(p.x) <= 24 && Abs(p.y) <= 17, $"{p.x} {p.y}");
            }
            if (fresh.Length > 0) waves.Add((frame, fresh.Length));
        }
        // The gaps between waves, in seconds, shrink by 0.3 from 3 down to 0.6. The gap then
        // resets to 3 when the waves grow from one enemy to two, and the first wave of three comes
        // 4.5 seconds after the wave before it.
        float[] waits = waves.Zip(waves.Skip(1), (a, b) => (b.frame - a.frame) * Time.deltaTime).ToArray();
        Assert.Equal(new[] { 3, 2.7f, 2.4f, 2.1f, 1.8f, 1.5f, 1.2f, 0.9f, 0.6f, 3 }, waits.Take(10).Select(w => Round(w, 1)));
        Assert.Equal(new[] { 1, 2 }, waves.Skip(9).Take(2).Select(w => w.size));
        Assert.Equal(4.5f, Round(waits[waves.FindIndex(w => w.size == 3) - 1], 1));
    }

    [Fact]
    public void EnemiesTurnTowardThePlayerAtNinetyDegreesASecondAtMost()
    {
        Program.Begin();
        GameObject player = Object.Instantiate(Program.Player);
        GameObject enemy = Object.Instantiate(Program.Enemy, new Vector3(20, 0), Quaternion.identity);
        // The enemy at (20, 0) starts facing up and must turn 90 degrees to face the player at the
        // origin. After 25 frames, half a second, it has turned 45 degrees; after 50 more it faces
        // the player exactly.
        Program.Do("25");
        Assert.Equal(45, Angle(enemy), 1);
        Program.Do("50");
        // The enemy's facing is its rotation applied to up, (0, 1).
        Vector3 ahead = enemy.transform.rotation * new Vector3(0, 1);
        Vector3 toPlayer = Position(player) - Position(enemy);
        toPlayer.Normalize();
        Assert.Equal(toPlayer.x, ahead.x, 2);
        Assert.Equal(toPlayer.y, ahead.y, 2);
    }

    [Fact]
    public void EnemiesFireTheirFirstShotAheadAfterOneHundredSeconds()
    {
        Program.Begin();
        GameObject enemy = Object.Instantiate(Program.Enemy, new Vector3(0, 0), Quaternion.Euler(0, 0, 90));
        int frames = 0;
        // Counts frames until the first enemy bullet appears: 5000 frames are 100 seconds. The
        // enemy faces left, so the shot starts half a unit to its left at 90 degrees.
        for (; Named("EnemyBullet(Clone)").Length == 0; frames++) Engine.Frame();
        Assert.Equal(100, frames * Time.deltaTime, 0);
        GameObject shot = Named("EnemyBullet(Clone)").Single();
        Assert.Equal(Position(enemy).x - 0.5f, Position(shot).x, 2);
        Assert.Equal(90, Angle(shot), 1);
    }

    [Fact]
    public void AnEnemyTouchingThePlayerDestroysBothAtTheEndOfThatFrame()
    {
        Program.Begin();
        GameObject player = Object.Instantiate(Program.Player);
        // The centres are 0.5 apart, under the radii sum of 0.3 + 0.3, so the pair begins to
        // overlap; the third enemy is out of reach. Destroy takes effect at the end of the frame,
        // so one frame settles all three.
        GameObject enemy = Object.Instantiate(Program.Enemy, new Vector3(0, -0.5f), Quaternion.identity);
        GameObject apart = Object.Instantiate(Program.Enemy, new Vector3(5, 5), Quaternion.identity);
        Program.Do("1");
        Assert.True(player == null && enemy == null && apart != null);
    }

    [Fact]
    public void CameraFollowsThePlayerAndSaysWhenItIsGone()
    {
        Play();
        GameObject player = GameObject.Find("Player(Clone)");
        Program.Do("D 50");
        Program.Do("1");
        Assert.Equal(new Vector3(Position(player).x, Position(player).y, -10), Position(GameObject.Find("Main Camera")));
        var log = new StringWriter();
        // Output is captured so that the message the camera logs once the player is gone can be
        // checked.
        System.Console.SetOut(log);
        Object.Destroy(player);
        Program.Do("2");
        Assert.Contains("player null", log.ToString());
    }

    [Fact]
    public void LevelLaysATileAndTheManagersAreTheRunningScenes()
    {
        // Playing twice checks that a reload gives a single tile again and that the static
        // instances point to the new scene's managers; the tile size of 1 comes from the sprite
        // bounds that Program gives the tile.
        for (int load = 0; load < 2; load++)
        {
            Play();
            Assert.Equal(new Vector3(0, 0, 2), Position(Named("Tile(Clone)").Single()));
            Assert.Equal(1, LevelManager.Instance.TileSize);
            Assert.Same(GameObject.Find("GameManager").GetComponent<GameManager>(), GameManager.Instance);
        }
    }
}
