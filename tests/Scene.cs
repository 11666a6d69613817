using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test on an empty scene and sends what Unity's physics would send.</summary>
static class Scene
{
    /// <summary>Makes the given scene active and empty, with no saved prefs, time running and sound on.</summary>
    public static void Reset(int buildIndex = 0)
    {
        SceneManager.LoadScene(buildIndex);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.pause = false;
    }

    public static Collider Player() => Scenes.Make("Player", tag: "Player").AddComponent<CapsuleCollider>();

    public static void Enter(Component trigger, Component other) => trigger.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());

    /// <summary>Runs frames until no scene load is pending and returns the active scene.</summary>
    public static int LoadedScene()
    {
        for (int i = 0; i < 10; i++) Engine.Frame(0.02f);
        return SceneManager.GetActiveScene().buildIndex;
    }

    /// <summary>The indexes of the objects that are shown.</summary>
    public static int[] Shown(GameObject[] objects) => Enumerable.Range(0, objects.Length).Where(i => objects[i].activeSelf).ToArray();

    public static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); } finally { Console.SetOut(console); }
        return output.ToString();
    }
}
