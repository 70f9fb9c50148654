/*
 * Each test builds a new Level, whose constructor clears the engine's shared scene, then drives it
 * frame by frame with Run, holding keys as a player would. The tests check positions, health,
 * heart-bar widths, animator flags and end screens. Put moves an object directly; Touch and PressE
 * build on it to start a fresh contact or a fresh key press at a chosen spot. A frame is 1/60 s of
 * game time, so frame counts stand for time: 30 frames are half a second.
 */
using UnityEngine;
using Xunit;

// The engine's scene is shared, so one test runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// The same keys are held in every frame of one call, so Input.GetKeyDown is true only in its
    /// first frame, and only if the keys were up before.
    /// </summary>
    static void Run(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(keys);
        }
    }

    static void Put(GameObject thing, float x, float y)
    {
        thing.transform.position = new Vector3(x, y, 0f);
    }

    // Takes it away for a frame and puts it back at (x, y), so that its contacts start anew.
    static void Touch(GameObject thing, float x, float y)
    {
        // At (100, 100) the thing is clear of every box in the level, so this frame ends its
        // overlaps and sends Exit messages.
        Put(thing, 100f, 100f);
        Run(1);
        Put(thing, x, y);
        Run(1);
    }

    // Puts the thing at x, standing on the ground, and presses E in the frame after.
    static void PressE(GameObject thing, float x)
    {
        // At y = 0.5 a box one unit high rests on the ground's top at y = 0. E is up in the first
        // frame, so under Input.GetKeyDown the next frame's E is a fresh press.
        Put(thing, x, 0.5f);
        Run(1);
        Run(1, KeyCode.E);
    }

    [Fact]
    public void WalkMovesTheHeroAndTurnsHim()
    {
        Level level = new Level();
        movement hero = level.hero.GetComponent<movement>();
        Run(10, KeyCode.RightArrow);
        // 10 frames × charSpeed 0.08 = 0.8. Facing right is a localScale.x of -1.
        Assert.Equal(0.8f, hero.transform.position.x, 3);
        Assert.False(hero.facingLeft);
        Assert.Equal(-1f, hero.transform.localScale.x);
        Run(5, KeyCode.LeftArrow);
        // 5 frames back: 0.8 − 5 × 0.08 = 0.4.
        Assert.Equal(0.4f, hero.transform.position.x, 3);
        Assert.True(hero.facingLeft);
        Assert.Equal(1f, hero.transform.localScale.x);
    }

    [Fact]
    public void JumpLiftsTheHeroAndHeLandsToJumpAgain()
    {
        Level level = new Level();
        Transform hero = level.hero.transform;
        // The idle frames let Start run and the hero settle on the ground before Space is held.
        Run(5);
        Run(10, KeyCode.Space);
        Assert.True(hero.position.y > 0.8f);
        Run(200);
        // At rest the hero's box, one unit high, sits with its centre at 0.5.
        Assert.Equal(0.5f, hero.position.y, 3);
        Run(10);
        Run(10, KeyCode.Space);
        Assert.True(hero.position.y > 0.8f);
    }

    [Fact]
    public void CameraEasesTowardTheHero()
    {
        Level level = new Level();
        Run(30, KeyCode.RightArrow);
        float camera = level.camera.transform.position.x;
        // After 30 frames the camera has moved off x = 0 but still lags at least one unit behind
        // the hero.
        Assert.InRange(camera, 0.1f, level.hero.transform.position.x - 1f);
        Run(200);
        Assert.Equal(level.hero.transform.position.x, level.camera.transform.position.x, 1);
    }

    [Fact]
    public void TouchingTheSwordEquipsItAndItFollowsAndTurnsWithTheHero()
    {
        Level level = new Level();
        // After 20 frames the hero is at x = 1.6 and his right edge at 1.85, inside the sword's
        // box, which spans 1.5 to 2.5. Equipping doubles the mass from 4 to 8.
        Run(20, KeyCode.RightArrow);
        Assert.True(level.hero.GetComponent<movement>().hasSword);
        Assert.Equal(8f, level.hero.GetComponent<Rigidbody2D>().mass);
        Assert.True(level.hero.GetComponent<Animator>().GetBool("HasSword"));
        Run(10, KeyCode.RightArrow);
        Vector3 hero = level.hero.transform.position, sword = level.sword.transform.position;
        // Facing right, the held sword sits 0.1 behind the hero's x, turned to 90 degrees.
        Assert.Equal(hero.x - 0.1f, sword.x, 3);
        Assert.Equal(90f, level.sword.transform.rotation.eulerAngles.z);
        float scale = level.sword.transform.localScale.y;
        Run(1, KeyCode.LeftArrow);
        // Turning left mirrors the sword to 0.1 ahead of the hero and flips the sign of its y
        // scale.
        Assert.Equal(level.hero.transform.position.x + 0.1f, level.sword.transform.position.x, 3);
        Assert.Equal(-scale, level.sword.transform.localScale.y);
    }

    [Fact]
    public void AttackSwingsTheHeldSwordForHalfASecond()
    {
        Level level = new Level();
        Run(1, KeyCode.X);
        // X does nothing before the sword is held.
        Assert.Equal(0f, level.sword.transform.rotation.eulerAngles.z);
        Assert.False(level.hero.GetComponent<Animator>().GetBool("Attack"));
        Run(20, KeyCode.RightArrow);
        Run(1, KeyCode.X);
        Assert.True(level.hero.GetComponent<Animator>().GetBool("Attack"));
        Run(20);
        // The swing started 21 frames ago and has not ended; 10 more frames make 31, past half a
        // second, and the sword is back at 90.
        Assert.NotEqual(90f, level.sword.transform.rotation.eulerAngles.z);
        Run(10);
        Assert.Equal(90f, level.sword.transform.rotation.eulerAngles.z);
    }

    [Fact]
    public void ThrownSwordFliesUntilItTouchesSomethingOrItsTimeIsUp()
    {
        Level level = new Level();
        Sword sword = level.sword.GetComponent<Sword>();
        Run(20, KeyCode.RightArrow);
        Run(1, KeyCode.Z);
        Assert.False(level.hero.GetComponent<movement>().hasSword);
        Assert.Equal(4f, level.hero.GetComponent<Rigidbody2D>().mass);
        // start is read after the throw frame.
        Vector3 start = level.sword.transform.position;
        Run(15);
        Assert.True(sword.throwSword);
        Run(1);
        Assert.False(sword.throwSword);
        // The sword is stopped by the 16th frame, having moved 15 steps of speed 0.2, which is 3
        // units.
        Assert.Equal(start.x + 15 * 0.2f, level.sword.transform.position.x, 3);
        Assert.Equal(start.y - 0.4f, level.sword.transform.position.y, 3);

        // Picked up after the hero turned, it sits on the side he now faces.
        Run(1, KeyCode.LeftArrow);
        // y = 0.4 puts the sword inside the hero's box, which runs from 0 to 1.
        Put(level.sword, level.hero.transform.position.x, 0.4f);
        Run(1);
        Assert.True(level.hero.GetComponent<movement>().hasSword);
        Assert.Equal(level.hero.transform.position.x + 0.1f, level.sword.transform.position.x, 3);
        Assert.True(level.sword.transform.localScale.y < 0f);
        // The wall stands 2 units behind the hero, on the side he faces, so the thrown sword meets
        // it and stops.
        Put(GameObject.Find("Wall"), level.hero.transform.position.x - 2f, 1.6f);
        Run(1, KeyCode.Z);
        Run(10);
        Assert.False(sword.throwSword);
        // Stopping at the first touch leaves the sword short of the wall's centre.
        Assert.True(level.sword.transform.position.x > level.hero.transform.position.x - 2f);
    }

    [Fact]
    public void EnemyChasesTheHeroAndFacesHim()
    {
        Level level = new Level();
        EnemyMovement enemy = level.enemy.GetComponent<EnemyMovement>();
        Run(20);
        // The enemy starts at x = 18, right of the hero, so it walks left and shows flipped with a
        // localScale.x of -1.
        Assert.True(level.enemy.transform.position.x < 18f);
        Assert.True(enemy.flipped);
        Assert.Equal(-1f, level.enemy.transform.localScale.x);
        Put(level.hero, 30f, 0.5f);
        float x = level.enemy.transform.position.x;
        Run(20);
        Assert.True(level.enemy.transform.position.x > x);
        Assert.False(enemy.flipped);
        Assert.Equal(1f, level.enemy.transform.localScale.x);
    }

    [Fact]
    public void EnemyContactCostsOneHealthAndKnocksTheHeroBackOncePerCooldown()
    {
        Level level = new Level();
        PlayerHealth health = level.hero.GetComponent<PlayerHealth>();
        // The enemy's box spans 1.25 to 1.75 and the hero's −0.25 to 0.25; the enemy closes the
        // gap at 0.03 a frame, so the loop allows up to 100 frames.
        Put(level.enemy, 1.5f, 0.34f);
        for (int i = 0; i < 100 && health.GetCurrentHealth() != 5; i++)
        {
            Run(1);
        }
        Assert.Equal(5, health.GetCurrentHealth());
        // The asserted widths fit 32 per point of health: at 5 health, full is 128 for 4 points
        // and half is 192 for 6.
        Assert.Equal(128f, Level.Width(level.hearts.m_FullHeartRect));
        Assert.Equal(192f, Level.Width(level.hearts.m_HalfHeartRect));
        Assert.True(level.hero.GetComponent<Rigidbody2D>().velocity.x < 0f);
        // A new contact right after the first one costs nothing while the cooldown runs.
        Touch(level.enemy, level.hero.transform.position.x + 0.3f, 0.34f);
        Assert.Equal(5, health.GetCurrentHealth());
    }

    [Fact]
    public void HeldSwordDamagesTheEnemyWhichIsGoneBelowZeroHealth()
    {
        Level level = new Level();
        EnemyMovement enemy = level.enemy.GetComponent<EnemyMovement>();
        Run(20, KeyCode.RightArrow);
        float x = level.hero.transform.position.x + 0.6f;
        // 0.6 ahead of a hero who has walked right and picked up the sword.
        Touch(level.enemy, x, 0.34f);
        Assert.Equal(50f, enemy.health);
        Touch(level.enemy, x, 0.34f);
        // Each touch costs 50 health. At exactly 0 the enemy stays; only the third touch, which
        // takes it below zero, removes it.
        Assert.Equal(0f, enemy.health);
        Assert.NotNull(GameObject.Find("Enemy"));
        Touch(level.enemy, x, 0.34f);
        Assert.Null(GameObject.Find("Enemy"));
    }

    [Fact]
    public void AtZeroHealthTimeStopsAndGameOverShows65FramesLater()
    {
        Level level = new Level();
        // Start runs in this first frame; AddHealth comes after it so that Start does not
        // overwrite the change. 6 − 5 leaves 1, and the enemy's touch leaves 0.
        Run(1);
        level.hero.GetComponent<PlayerHealth>().AddHealth(-5);
        Touch(level.enemy, 0.4f, 0.34f);
        Assert.Equal(0, level.hero.GetComponent<PlayerHealth>().GetCurrentHealth());
        // The touch landed in Touch's second frame; that frame plus the 64 after it make the 65 in
        // the test's name.
        Run(63);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Level.Shows(level.gameOver));
        Run(1);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Level.Shows(level.gameOver));
    }

    [Fact]
    public void HealthPickupHealsUpToTheMaximumOnce()
    {
        Level level = new Level();
        PlayerHealth health = level.hero.GetComponent<PlayerHealth>();
        // From 6 − 3 = 3, adding 4 would give 7, but health stops at the maximum of 6.
        GameObject.Find("HealthPickup").GetComponent<Pickup>().addHealth = 4;
        Run(1);
        health.AddHealth(-3);
        // 25 frames × 0.08 = 2 units left, which brings the hero onto the pickup at x = −2.
        Run(25, KeyCode.LeftArrow);
        Assert.Equal(6, health.GetCurrentHealth());
        // The pickup is gone, so it cannot heal a second time.
        Assert.Null(GameObject.Find("HealthPickup"));
    }

    [Fact]
    public void KeyUnlocksTheDoorAndTheSwordWinsTheLevel()
    {
        Level level = new Level();
        // Without the key, E at the door does not win.
        PressE(level.hero, 10f);
        Assert.False(Level.Shows(level.youWin));
        // x = 6 is the key's spot; touching the key opens the door and removes the key.
        Put(level.hero, 6f, 0.5f);
        Run(1);
        Assert.True(GameObject.Find("Door").GetComponent<Animator>().GetBool("OpenDoor"));
        Assert.Null(GameObject.Find("GoldKey"));
        PressE(level.hero, 10f);
        Assert.False(Level.Shows(level.youWin));
        // With the door open, pressing E while the sword, not the hero, stands at it shows the win
        // screen.
        PressE(level.sword, 10f);
        Assert.True(Level.Shows(level.youWin));
    }

    [Fact]
    public void LeverSendsTheElevatorUpAndBack()
    {
        Level level = new Level();
        Transform elevator = level.elevator.transform;
        PressE(level.hero, 8f);
        Run(30);
        // Level sets waitTime to 30, and after these 30 frames the elevator has not yet left minY.
        Assert.Equal(-0.05f, elevator.position.y);
        Run(100);
        // Rising from −0.05 to 3 at 0.05 a frame takes 61 frames, well within 100.
        Assert.Equal(3f, elevator.position.y);
        // The hero still stands at the lever, so a fresh E press reaches it.
        Run(1, KeyCode.E);
        Run(100);
        Assert.Equal(-0.05f, elevator.position.y);

        level = new Level();
        GameObject.Find("Lever").GetComponent<Lever>().isToggleable = false;
        PressE(level.hero, 8f);
        Run(100);
        Run(1, KeyCode.E);
        Run(100);
        // With isToggleable off, the second press leaves the elevator at the top.
        Assert.Equal(3f, level.elevator.transform.position.y);
    }

    [Fact]
    public void HealthBarRoundsAnOddMaximumUpAndCapsTheStart()
    {
        Level level = new Level();
        PlayerHealth health = level.hero.GetComponent<PlayerHealth>();
        // These are set before the first frame, so Start reads them.
        health.maxHealth = 7;
        health.startHealth = 10;
        Run(1);
        // A maximum of 7 is rounded up to 8, and the start of 10 is capped at 8.
        Assert.Equal(8, health.GetCurrentHealth());
        // 8 points × 32 gives 256 for both the base bar and the full bar.
        Assert.Equal(256f, Level.Width(level.hearts.m_BaseHeartRect));
        Assert.Equal(256f, Level.Width(level.hearts.m_FullHeartRect));
    }
}
