/*
 * Tests the wolf AI component through a simulated engine. Each test starts from a reset scene with
 * the wolf at the origin and the player 50 units along z, advances time with Engine.Frame or
 * Engine.Run, and checks the animator state, the NavMeshAgent's destination and speed, and effects
 * on the player, objectives and audio. Several Run lengths sit just before or just after the point
 * where a change is expected.
 */
using CinemaDirector;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class WolfTests
{
    readonly Scenes.Level level;
    readonly WildAnimalsAIWolf wolf;
    readonly NavMeshAgent agent;
    readonly Animator anim;

    public WolfTests()
    {
        Scene.Reset();
        level = Scenes.BuildLevel();
        wolf = level.Wolf;
        agent = wolf.GetComponent<NavMeshAgent>();
        anim = wolf.GetComponent<Animator>();
        wolf.transform.position = new Vector3();
        Engine.Frame(0.02f);
        // At z=50 the wolf should not chase, which AfterHitChasesFromHundredUnitsForFiveSeconds
        // checks before damaging it.
        PlayerAt(50);
    }

    void PlayerAt(float z) => level.Player.transform.position = new Vector3(0, 0, z);

    [Fact]
    public void PatrolIdlesNearPointThenWalksToNextRoundTheList()
    {
        wolf.WalkPoints = new[] { Scenes.Make("A").transform, Scenes.Make("B").transform };
        wolf.WalkPoints[0].position = new Vector3(0, 0, 8);
        Engine.Run(4.8f);
        Assert.Equal("idle", anim.currentState);
        Assert.Equal(0, agent.remainingDistance);
        // Just past the idle wait, the first target is point A at z=8.
        Engine.Run(0.3f);
        Assert.Equal(8, agent.destination.z);
        Assert.Equal("walk", anim.currentState);
        Engine.Run(10);
        // After A the next target is B at z=0, and the wolf is still more than 2.5 units short of
        // it.
        Assert.Equal(0, agent.destination.z);
        Assert.True(wolf.transform.position.z > 2.5f);
        Engine.Run(5);
        // The patrol wraps from the last point back to the first.
        Assert.Equal(8, agent.destination.z);
    }

    [Fact]
    public void ChasesPlayerWithinDetectionAndAttacksWithinReach()
    {
        PlayerAt(6);
        Engine.Frame(0.02f);
        Assert.Equal("run", anim.currentState);
        Assert.Equal(2, agent.speed);
        Assert.Equal(6, agent.destination.z);

        // 1.5 units is within attack reach, so the agent stops (speed 0) while attacking.
        PlayerAt(1.5f);
        Engine.Frame(0.02f);
        Assert.Equal("Attack", anim.currentState);
        Assert.Equal(0, agent.speed);
        wolf.EndAttack();
        Assert.Equal(-900, level.Player.GetComponent<HDK_PlayerHealth>().health);
        Assert.True(level.Controller.WatchAdCanvas.activeSelf);
    }

    [Fact]
    public void AfterHitChasesFromHundredUnitsForFiveSeconds()
    {
        Engine.Frame(0.02f);
        Assert.NotEqual("run", anim.currentState);
        // Starting health is 100, so 10 damage leaves 90; the test calls navmeshTrue itself after
        // the hit disables the agent.
        wolf.Damage(10);
        Assert.Equal(90, wolf.CurrentHealth);
        Assert.Equal("GetHit", anim.currentState);
        Assert.False(agent.enabled);
        wolf.navmeshTrue();
        // With the player at 50, only the wider detection after a hit explains running at 4.5 s;
        // by 5.5 s it has lapsed.
        Engine.Run(4.5f);
        Assert.Equal("run", anim.currentState);
        Engine.Run(1);
        Assert.NotEqual("run", anim.currentState);
    }

    [Fact]
    public void DeathAsCorridorZombieWithKeySwitchesObjectivesAndDropsKey()
    {
        // The wolf's raycastManager is not set in the scene; the wolf finds it at start.
        wolf.ZombieCorridor = Scenes.Make("ZombieCorridor");
        var corridor = wolf.ZombieCorridor.AddComponent<CapsuleCollider>();
        wolf.UpperRoomKey = Scenes.Make("UpperRoomKey", false);
        wolf.killedZombie = Scenes.Make("KilledZombie").AddComponent<Cutscene>();
        wolf.hasKey = true;
        GameObject[] objectives = level.RaycastManager.objective;

        wolf.Damage(100);
        Assert.Equal("Death", anim.currentState);
        Assert.False(wolf.transform.GetChild(0).GetComponent<Collider>().enabled);
        Assert.False(corridor.enabled);
        // Scene.Shown gives the indices of visible objectives; death shows one entry, and after
        // the 3.1 s wait another is shown and the key appears.
        Assert.Equal(new[] { 14 }, Scene.Shown(objectives));
        Assert.True(wolf.killedZombie.isPlaying);
        Engine.Run(3.1f);
        Assert.True(wolf.UpperRoomKey.activeSelf);
        Assert.Equal(new[] { 18 }, Scene.Shown(objectives));

        // Turning the object off and on must re-enable the agent and the child collider that death
        // disabled.
        wolf.gameObject.SetActive(false);
        wolf.gameObject.SetActive(true);
        Assert.True(agent.enabled && wolf.transform.GetChild(0).GetComponent<Collider>().enabled);
    }

    [Fact]
    public void GrowlOnlyWhileNothingPlays()
    {
        var aud = wolf.GetComponent<AudioSource>();
        wolf.wolfHowlSound = new AudioClip();
        wolf.wolfGrowlSound = new[] { new AudioClip() };
        wolf.playHowlSound();
        Assert.Same(wolf.wolfHowlSound, aud.lastPlayed);
        // The howl is still playing, so the growl is skipped and lastPlayed stays the howl.
        wolf.playGrowlSound();
        Assert.Same(wolf.wolfHowlSound, aud.lastPlayed);
        aud.Stop();
        wolf.playGrowlSound();
        Assert.Same(wolf.wolfGrowlSound[0], aud.lastPlayed);
    }
}
