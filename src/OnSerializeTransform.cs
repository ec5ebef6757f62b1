using UnityEngine;

/// <summary>
/// Used in OnPhotonSerializeView(), this enumeration specifies which components of a Transform should be written or read by PUN.
/// </summary>
public enum OnSerializeTransform
{
    OnlyPosition,
    OnlyRotation,
    OnlyScale,
    /// <summary>
    /// PositionAndRotation leaves out scale; All adds scale.
    /// </summary>
    PositionAndRotation,
    All
}
