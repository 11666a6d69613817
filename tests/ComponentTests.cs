/*
 * Unit tests for small standalone components: a clip player, two sprite setters, an emission
 * pulser, a look-at turner and a walk animation switch. Each test builds new objects after the
 * constructor's Scene.Reset. It then advances time with Engine.Frame or Engine.Run and checks the
 * resulting state of the audio source, image, material, transform or animator.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class ComponentTests
{
    /// <summary>
    /// xUnit creates a new instance for every test, so each one starts with PlayerPrefs cleared,
    /// time scale 1 and audio unpaused.
    /// </summary>
    public ComponentTests() => Scene.Reset();

    [Fact]
    public void SoundScriptPlaysRandomClipAtVolumeAndEachIndexedClip()
    {
        var sound = Scenes.Make("Sounds").AddComponent<SoundScript>();
        var aud = sound.gameObject.AddComponent<AudioSource>();
        sound.sounds = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
        sound.AudioVolume = 0.4f;
        // Advances one frame so the components have had their first frame before the calls below.
        Engine.Frame(0.02f);

        sound.PlaySound();
        // The random pick is only checked for membership, so the test passes whichever of the four
        // clips is chosen.
        Assert.Contains(aud.clip, sound.sounds);
        Assert.Equal(0.4f, aud.volume);
        Assert.True(aud.isPlaying);
        System.Action[] indexed = { sound.playSound, sound.playSound1, sound.playSound2, sound.playSound3 };
        for (int i = 0; i < 4; i++)
        {
            indexed[i]();
            // lastPlayed holds the most recent clip, so each indexed method must play sounds[i];
            // for example, playSound2 plays the third clip.
            Assert.Same(sound.sounds[i], aud.lastPlayed);
        }

        // Stop clears the earlier playing state, so a silent source proves that PlaySound with an
        // empty clip array plays nothing.
        sound.sounds = new AudioClip[0];
        aud.Stop();
        sound.PlaySound();
        Assert.False(aud.isPlaying);
    }

    [Fact]
    public void ImagePickersPutIconInImage()
    {
        var picker = Scenes.Make("Item").AddComponent<imagePicker>();
        picker.icon = new Sprite();
        picker.ItemImage = Scenes.Make("ItemImage").AddComponent<Image>().gameObject;
        picker.Image();
        Assert.Same(picker.icon, picker.ItemImage.GetComponent<Image>().sprite);

        var slot = Scenes.Make("Slot").AddComponent<updateimage>();
        slot.gameObject.AddComponent<Image>();
        slot.updateImage(picker.icon);
        Assert.Same(picker.icon, slot.GetComponent<Image>().sprite);
    }

    [Fact]
    public void IndicatorPulsesYellowEmission()
    {
        var rend = Scenes.Make("Indicator").AddComponent<Renderer>();
        rend.gameObject.AddComponent<indicator>();
        for (int i = 0; i < 3; i++)
        {
            Engine.Frame(0.3f);
            // The expected colour is recomputed from the same Time.time. At 0.6 s, PingPong gives
            // 0.6, so the emission is yellow scaled by the gamma-space value of 0.6.
            Color expected = Color.yellow * Mathf.LinearToGammaSpace(Mathf.PingPong(Time.time, 1));
            Assert.Equal(expected, rend.material.GetColor("_EmissionColor"));
        }
    }

    [Fact]
    public void LookAtTargetTurnsSmoothlyDirectlyOrInverted()
    {
        var look = Scenes.Make("Head").AddComponent<lookAtTarget>();
        Scenes.Make("Main Camera", tag: "MainCamera").transform.position = new Vector3(10, 5, 0);
        Engine.Frame(0.02f);
        Assert.Equal("Main Camera", look.Target.name);
        Engine.Run(3);
        // Compared as strings because ToString rounds the components, so a smoothed rotation that
        // is close to converged after 3 s still matches. Smooth mode is expected to end on the
        // level direction (1,0,0), ignoring the camera's height of 5.
        Assert.Equal(Quaternion.LookRotation(new Vector3(1, 0, 0)).ToString(), look.transform.rotation.ToString());

        look.smooth = false;
        Engine.Frame(0.02f);
        // With smoothing off, the turn is immediate and faces the full offset (10,5,0), height
        // included.
        Assert.Equal(Quaternion.LookRotation(new Vector3(10, 5, 0)), look.transform.rotation);
        look.invert = true;
        Engine.Frame(0.02f);
        // Invert makes the head face the exact opposite direction.
        Assert.Equal(Quaternion.LookRotation(new Vector3(-10, -5, 0)), look.transform.rotation);
    }

    [Fact]
    public void WalkAnimationFollowsAgent()
    {
        var walker = Scenes.Make("Guard").AddComponent<walkAnimationcontroller>();
        var agent = walker.gameObject.AddComponent<NavMeshAgent>();
        var anim = walker.gameObject.AddComponent<Animator>();
        // A stopped agent must give RifleIdle on the next frame.
        agent.isStopped = true;
        Engine.Frame(0.02f);
        Assert.Equal("RifleIdle", anim.currentState);
        agent.isStopped = false;
        agent.speed = 1;
        agent.SetDestination(new Vector3(1, 0, 0));
        // At speed 1 toward a point 1 unit away, the agent is still moving after 0.1 s, so the
        // state is RifleWalk. By 1.2 s it has arrived and the state is back to RifleIdle.
        Engine.Run(0.1f);
        Assert.Equal("RifleWalk", anim.currentState);
        Engine.Run(1.1f);
        Assert.Equal("RifleIdle", anim.currentState);
    }
}
