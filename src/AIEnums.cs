/// <summary>
/// Five plain enums of AI choices: bone alignment axis, bone control mode, behaviour state, target
/// kind and trigger event phase, each starting at zero.
/// </summary>
public enum AIBoneAlignmentType
{
    XAxis,
    YAxis,
    ZAxis,
    XAxisInverted,
    YAxisInverted,
    ZAxisInverted
}

public enum AIBoneControlType
{
    Animated,
    Ragdoll,
    RagdollToAnim
}

public enum AIStateType
{
    None,
    Idle,
    Alerted,
    Patrol,
    Attack,
    Feeding,
    Pursuit,
    Dead
}

public enum AITargetType
{
    None,
    Waypoint,
    Visual_Player,
    Visual_Light,
    Visual_Food,
    Audio
}

public enum AITriggerEventType
{
    Enter,
    Stay,
    Exit
}
