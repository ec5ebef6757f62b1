/*
 * Selects which rigidbody velocities are serialized: linear, angular, or both.
 */
using UnityEngine;

public enum OnSerializeRigidBody
{
    OnlyVelocity,
    OnlyAngularVelocity,
    All
}
