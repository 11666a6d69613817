// Stand-ins for the outside kits that the scripts call (not the kits themselves): DOTween's
// namespace, the first-person controller, Behavior Designer's tree, Cinema Director's cutscene,
// the horror kit's player, door, weapon and raycast parts, and the HUD marker. Each keeps only
// the members the scripts use.
using UnityEngine;

namespace DG.Tweening { }

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : MonoBehaviour { }
}

namespace BehaviorDesigner.Runtime
{
    public class BehaviorTree : MonoBehaviour { }
}

namespace CinemaDirector
{
    /// <summary>Play starts the cutscene; nothing is animated, it only keeps that it plays.</summary>
    public class Cutscene : MonoBehaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class RevertInfo { }
    public class CutsceneEventArgs { }
    public class ShotEventArgs { }
}

public class HDK_RaycastManager : MonoBehaviour
{
    public bool HasMainKey;
    public GameObject[] objective;
}

public class HDK_NormalDoor : MonoBehaviour
{
    public bool isOpen;
    public SafeMode TypeOfSafe;

    /// <summary>Opens a closed door or closes an open one, while the door is not locked or jammed.</summary>
    public void PerformAction()
    {
        if (TypeOfSafe == SafeMode.Open) isOpen = !isOpen;
    }
}

public class HDK_FireWeapon : MonoBehaviour
{
    public bool hideCursor;
}

public class HDK_MouseLook : MonoBehaviour { }

public class HDK_CameraShake : MonoBehaviour
{
    public float shake;
}

/// <summary>The player's health; a hit that leaves none hands the death on to the level's gamecontroller.</summary>
public class HDK_PlayerHealth : MonoBehaviour
{
    public float health = 100;

    public void TakeDamage(float damage)
    {
        health -= damage;
        if (health <= 0) FindObjectOfType<gamecontroller>().GameOver();
    }
}

public class bl_HudInfo
{
    public Texture2D m_Icon;
    public bool ShowDistance;
}

/// <summary>A HUD marker; Hide switches it off.</summary>
public class bl_Hud : MonoBehaviour
{
    public bl_HudInfo HudInfo = new bl_HudInfo();
    public void Hide() => enabled = false;
}
