/*
 * Tests trigger-driven components: rain volume, a prisoner-counting door, a key-gated trunk
 * trigger, a morning switch, a ghost camera shake, a girl cutscene chain, level-clear triggers and
 * one-shot animation triggers. Scene.Enter calls OnTriggerEnter through SendMessage with the other
 * object's collider, so no physics step is needed. Timed sequences are stepped with Engine.Run and
 * checked just before and just after each expected moment.
 */
using CinemaDirector;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using Xunit;

public class TriggerTests
{
    public TriggerTests() => Scene.Reset();

    [Fact]
    public void RainSoundDropsWhilePlayerInsideAndRisesAfterLeaving()
    {
        var rain = Scenes.Make("Rain").AddComponent<AudioSource>();
        var zone = Scenes.Make("RainZone").AddComponent<RainSound>();
        zone.RainSoundSource = rain.gameObject;
        Collider player = Scene.Player();
        // One frame lets the zone finish its setup before the player enters.
        Engine.Frame(0.02f);

        Scene.Enter(zone, player);
        // Inside the zone the rain drops to 0.05; on exit it is set to 0.25.
        Assert.Equal(0.05f, rain.volume);
        zone.gameObject.SendMessage("OnTriggerExit", player);
        Assert.Equal(0.25f, rain.volume);
    }

    [Fact]
    public void DoorCloseCountsPrisonersDownThenClosesAndLocksDoor()
    {
        var close = Scenes.Make("DoorCloseZone").AddComponent<DoorClose>();
        var door = Scenes.Make("CellDoor").AddComponent<HDK_NormalDoor>();
        door.isOpen = true;
        close.door = door.gameObject;
        // count starts at the number of prisoners, and each prisoner entering lowers it by one.
        close.count = 2;
        close.CloseDoorAlarm = Scenes.Make("Alarm").AddComponent<AudioSource>();
        close.Prisoners = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            close.Prisoners[i] = Scenes.Make("Prisoner" + i, tag: "Prisoner");
            close.Prisoners[i].AddComponent<Animator>();
            close.Prisoners[i].AddComponent<NavMeshAgent>();
            close.Prisoners[i].AddComponent<CapsuleCollider>();
        }
        Engine.Frame(0.02f);

        // The player's entry must not count, because count ends at 1 after one prisoner; only
        // Prisoner-tagged colliders are counted.
        Scene.Enter(close, Scene.Player());
        Scene.Enter(close, close.Prisoners[0].transform);
        Assert.Equal(1, close.count);
        // A counted prisoner switches to Idle but keeps its agent enabled until the last one
        // arrives.
        Assert.Equal("Idle", close.Prisoners[0].GetComponent<Animator>().currentState);
        Assert.True(door.isOpen && close.Prisoners[0].GetComponent<NavMeshAgent>().enabled);

        Scene.Enter(close, close.Prisoners[1].transform);
        // When count reaches 0, the door closes and locks, the alarm plays and every prisoner's
        // agent is disabled.
        Assert.False(door.isOpen);
        Assert.Equal(SafeMode.Locked, door.TypeOfSafe);
        Assert.True(close.CloseDoorAlarm.isPlaying);
        Assert.False(close.Prisoners[0].GetComponent<NavMeshAgent>().enabled || close.Prisoners[1].GetComponent<NavMeshAgent>().enabled);
    }

    [Fact]
    public void DoorTriggerOpensTrunkAndGoesOnlyWithMainKey()
    {
        var trigger = Scenes.Make("DoorTrigger").AddComponent<DoorTrigger>();
        trigger.CastManager = Scenes.Make("RaycastManager").AddComponent<HDK_RaycastManager>();
        trigger.SlotGlow = Scenes.Make("SlotGlow", false);
        trigger.InventoryGlow = Scenes.Make("InventoryGlow", false);
        trigger.TrunkTrigger = Scenes.Make("TrunkTrigger", false);
        trigger.Trunk = Scenes.Make("Trunk").AddComponent<Animator>().gameObject;
        Collider player = Scene.Player();

        // Without the main key, the entry opens the trunk and shows its trigger, the slot glow
        // stays hidden and the component remains.
        Scene.Enter(trigger, player);
        Assert.True(trigger.TrunkTrigger.activeSelf);
        Assert.Equal("TrunkOpen", trigger.Trunk.GetComponent<Animator>().currentState);
        Assert.False(trigger.SlotGlow.activeSelf);
        Assert.True((bool)trigger);

        trigger.CastManager.HasMainKey = true;
        // With HasMainKey set, the entry shows both glows and the component is destroyed, so its
        // bool check is false.
        Scene.Enter(trigger, player);
        Assert.True(trigger.SlotGlow.activeSelf && trigger.InventoryGlow.activeSelf);
        Assert.False((bool)trigger);
    }

    [Fact]
    public void MorningTriggerThickensAtmosphereAndSwapsObjects()
    {
        var morning = Scenes.Make("MorningTrigger").AddComponent<MorningTrigger>();
        GameObject both = Scenes.Make("Sun", false);
        morning.ThingsToDisable = new[] { Scenes.Make("NightLight"), both };
        // Sun is in both lists, so it ending active shows that enabling is applied after
        // disabling.
        morning.ThingsToEnable = new[] { both };
        RenderSettings.skybox.SetFloat("_AtmosphereThickness", 0.3f);
        // The first frame resets the thickness from 0.3 to 0, and entering sets it to 0.49.
        Engine.Frame(0.02f);
        Assert.Equal(0, RenderSettings.skybox.GetFloat("_AtmosphereThickness"));

        Scene.Enter(morning, Scene.Player());
        Assert.Equal(0.49f, RenderSettings.skybox.GetFloat("_AtmosphereThickness"));
        Assert.False(morning.ThingsToDisable[0].activeSelf);
        Assert.True(both.activeSelf);
    }

    [Fact]
    public void GhostShakesPlayerCameraThenShowsObjectiveTen()
    {
        var ghost = Scenes.Make("Ghost").AddComponent<ghostshake>();
        ghost.raycastManager = Scenes.Make("RaycastManager").AddComponent<HDK_RaycastManager>();
        ghost.raycastManager.objective = new GameObject[12];
        for (int i = 0; i < 12; i++) ghost.raycastManager.objective[i] = Scenes.Make("Objective" + i);
        var shake = Scene.Player().gameObject.AddComponent<HDK_CameraShake>();

        // A shake of 0.03 holds past 4.9 s and is back to 0 by 5.1 s. After that, objective 10 is
        // the only one shown.
        Scene.Enter(ghost, shake);
        Assert.Equal(0.03f, shake.shake);
        Engine.Run(4.9f);
        Assert.Equal(0.03f, shake.shake);
        Engine.Run(0.2f);
        Assert.Equal(0, shake.shake);
        Assert.Equal(new[] { 10 }, Scene.Shown(ghost.raycastManager.objective));

        // With 11 already shown and 10 hidden, a second entry leaves only 11 shown, so objective
        // 10 is not shown again.
        ghost.raycastManager.objective[11].SetActive(true);
        ghost.raycastManager.objective[10].SetActive(false);
        Scene.Enter(ghost, shake);
        Engine.Run(5.1f);
        Assert.Equal(0, shake.shake);
        Assert.Equal(new[] { 11 }, Scene.Shown(ghost.raycastManager.objective));
    }

    [Fact]
    public void GirlDissolvesShowsKeyAndHandsOnToNextCutsceneTrigger()
    {
        var trigger = Scenes.Make("GirlTrigger").AddComponent<girl>();
        trigger.MatGirl = new Material();
        trigger.Girl = Scenes.Make("Girl");
        var voice = trigger.Girl.AddComponent<AudioSource>();
        trigger.soundclip = new[] { new AudioClip(), new AudioClip() };
        trigger.neck = Scenes.Make("Neck");
        trigger.neck.AddComponent<lookAtTarget>().enabled = false;
        trigger.KeySpark = Scenes.Make("KeySpark", false);
        trigger.SchoolGirlEnd = Scenes.Make("SchoolGirlEnd").AddComponent<Cutscene>();
        trigger.Zombie2CutsceneTrigger = Scenes.Make("Zombie2CutsceneTrigger", false);
        Scenes.Make("Main Camera", tag: "MainCamera");
        // The first frame sets the material's _Progress to 0.8.
        Engine.Frame(0.02f);
        Assert.Equal(0.8f, trigger.MatGirl.GetFloat("_Progress"));

        // Timeline from entry: the first clip plays and the neck look-at turns on at once, and the
        // second clip plays by 2.1 s. By 4.1 s, _Progress is between 0.4 and 0.5 and the key spark
        // and end cutscene have started. By 10.1 s, the girl and the trigger are hidden and the
        // next cutscene trigger is shown.
        Scene.Enter(trigger, Scene.Player());
        Assert.Same(trigger.soundclip[0], voice.lastPlayed);
        Assert.True(trigger.neck.GetComponent<lookAtTarget>().enabled);
        Engine.Run(2.1f);
        Assert.Same(trigger.soundclip[1], voice.lastPlayed);
        Assert.False(trigger.KeySpark.activeSelf || trigger.SchoolGirlEnd.isPlaying);
        Engine.Run(2);
        Assert.InRange(trigger.MatGirl.GetFloat("_Progress"), 0.4f, 0.5f);
        Assert.True(trigger.KeySpark.activeSelf && trigger.SchoolGirlEnd.isPlaying && !trigger.girlend);
        Engine.Run(6);
        Assert.False(trigger.Girl.activeSelf || trigger.gameObject.activeSelf);
        Assert.True(trigger.Zombie2CutsceneTrigger.activeSelf);
    }

    [Fact]
    public void LevelClearTriggerFiresOnceForItsTagOnly()
    {
        // isPoilce picks which tag fires: false fires only for the player and true only for an
        // enemy, and the other tag is ignored.
        foreach (bool police in new[] { false, true })
        {
            var trigger = Scenes.Make("LevelClearTrigger").AddComponent<levelcleartrigger>();
            trigger.isPoilce = police;
            trigger.onTriggerEnter = new UnityEvent();
            int fired = 0;
            trigger.onTriggerEnter.AddListener(() => fired++);
            Collider player = Scene.Player(), enemy = Scenes.Make("Enemy", tag: "Enemy").AddComponent<BoxCollider>();

            Scene.Enter(trigger, police ? player : enemy);
            Assert.Equal(0, fired);
            Scene.Enter(trigger, police ? enemy : player);
            Assert.Equal(1, fired);
            // The event fires exactly once, and the component is then destroyed, so its bool check
            // is false.
            Assert.False((bool)trigger);
        }
    }

    [Fact]
    public void LevelClearTriggerHidesMarkerAndGateKillsPlayer()
    {
        // A full level is built because the gate kill must reach the controller's revive offer.
        Scenes.Level level = Scenes.BuildLevel();
        Engine.Frame(0.02f);
        levelcleartrigger trigger = level.ClearTrigger;
        var marker = trigger.gameObject.AddComponent<bl_Hud>();
        // IfBLHUD disables the trigger's HUD marker, and isGate drops the player's health to 0 or
        // below, which brings up WatchAdCanvas.
        trigger.IfBLHUD = trigger.isGate = true;

        Scene.Enter(trigger, level.Player.transform);
        Assert.False(marker.enabled);
        Assert.True(level.Player.GetComponent<HDK_PlayerHealth>().health <= 0);
        Assert.True(level.Controller.WatchAdCanvas.activeSelf);
    }

    [Fact]
    public void OneShotAnimationTriggers()
    {
        Collider player = Scene.Player();
        var painting = Scenes.Make("PaintingTrigger").AddComponent<paintingtrigger>();
        painting.painting = Scenes.Make("Painting").AddComponent<Animator>().gameObject;
        var table = Scenes.Make("TableTrigger").AddComponent<tabletrigger>();
        table.table = Scenes.Make("Table").AddComponent<Animator>().gameObject;
        var trunk = Scenes.Make("TrunkTrigger").AddComponent<trunkanimtrigger>();
        trunk.gameObject.AddComponent<BoxCollider>();
        trunk.trunk = Scenes.Make("Trunk").AddComponent<Animator>().gameObject;
        trunk.TrunkShut = Scenes.Make("TrunkShut").AddComponent<AudioSource>();
        var telephone = Scenes.Make("TelephoneTrigger").AddComponent<telephonetrigger>();
        telephone.TelephoneSource = Scenes.Make("Telephone");
        var lamp = Scenes.Make("LampTrigger").AddComponent<lamptrigger>();
        lamp.lamp = Scenes.Make("Lamp").AddComponent<Animator>().gameObject;
        lamp.table = Scenes.Make("LampTable").AddComponent<Animator>().gameObject;

        // Each of these four triggers deactivates its own object after firing.
        foreach (Component trigger in new Component[] { painting, table, trunk, telephone })
        {
            Scene.Enter(trigger, player);
            Assert.False(trigger.gameObject.activeSelf);
        }
        Assert.Equal("painting", painting.painting.GetComponent<Animator>().currentState);
        Assert.Equal("vibratingtable", table.table.GetComponent<Animator>().currentState);
        Assert.Equal("TrunkShut", trunk.trunk.GetComponent<Animator>().currentState);
        Assert.True(trunk.TrunkShut.isPlaying);
        // The trunk trigger also disables its collider, and the telephone trigger hides the
        // telephone source.
        Assert.False(trunk.GetComponent<BoxCollider>().enabled || telephone.TelephoneSource.activeSelf);
        // The lamp trigger is driven through playAnim, which animates both the lamp and its table.
        lamp.playAnim();
        Assert.Equal("fallinglamp", lamp.lamp.GetComponent<Animator>().currentState);
        Assert.Equal("vibratingtable", lamp.table.GetComponent<Animator>().currentState);
    }
}
