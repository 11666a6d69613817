/*
 * Shared cutscene declarations in the CinemaDirector namespace. Three event delegates each take a
 * sender and an event-args object. Enums cover item genres, playback, property types, revert and
 * start methods, and track genres. Small interfaces expose a single actor, a list of actors, or
 * optimization.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CinemaDirector
{
    /// <summary>
    /// CutsceneHandler takes the general CutsceneEventArgs. The two shot delegates below both take
    /// ShotEventArgs and share one signature.
    /// </summary>
    public delegate void CutsceneHandler(object sender, CutsceneEventArgs e);

    public delegate void ShotBeginsEventHandler(object sender, ShotEventArgs e);

    public delegate void ShotEndsEventHandler(object sender, ShotEventArgs e);

    public enum CutsceneItemGenre
    {
        ActorItem,
        AudioClipItem,
        CameraShot,
        CurveClipItem,
        GlobalItem,
        MecanimItem,
        MultiActorCurveClipItem,
        TransformItem,
        ComponentItem
    }

    public interface IActorTrack
    {
        Transform Actor { get; }
    }

    public interface IMultiActorTrack
    {
        List<Transform> Actors { get; }
    }

    /// <summary>
    /// Has no access modifier, so this interface is internal to its assembly, unlike the public
    /// types around it.
    /// </summary>
    interface IOptimizable
    {
        bool CanOptimize { get; set; }
        void Optimize();
    }

    public enum PlaybackMode
    {
        Disabled,
        Runtime,
        EditMode,
        RuntimeAndEdit
    }

    /// <summary>
    /// None sits in the middle, so it is not the default value; default(PropertyTypeInfo) is Color.
    /// </summary>
    public enum PropertyTypeInfo
    {
        Color,
        Double,
        Float,
        Int,
        Long,
        None,
        Quaternion,
        Vector2,
        Vector3,
        Vector4
    }

    public enum RevertMode
    {
        Revert,
        Finalize
    }

    public enum StartMethod
    {
        OnStart,
        OnTrigger,
        OnTriggerStayAndButtonDown,
        None
    }

    public enum TimelineTrackGenre
    {
        GlobalTrack,
        ActorTrack,
        MultiActorTrack,
        CharacterTrack,
        ShotTrack
    }
}
