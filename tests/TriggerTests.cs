using UnityEngine;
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
        Engine.Frame(0.02f);

        Scene.Enter(zone, player);
        Assert.Equal(0.05f, rain.volume);
        zone.gameObject.SendMessage("OnTriggerExit", player);
        Assert.Equal(0.25f, rain.volume);
    }
}
