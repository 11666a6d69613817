using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds scene objects as a scene file holds them and sends what Unity's physics would send.</summary>
static class Scene
{
    /// <summary>Starts an empty scene 0 with no saved prefs, time running and sound on.</summary>
    public static void Reset()
    {
        SceneManager.LoadScene(0);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        AudioListener.pause = false;
    }

    public static GameObject Make(string name, string tag = "Untagged", Transform parent = null)
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.parent = parent;
        return obj;
    }

    public static Collider Player() => Make("Player", "Player").AddComponent<CapsuleCollider>();

    public static void Enter(Component trigger, Collider other) => trigger.gameObject.SendMessage("OnTriggerEnter", other);
}
