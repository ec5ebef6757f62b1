/*
 * Names the selectable cloud regions, with none as the last value.
 */
using UnityEngine;


public enum CloudRegionCode
{
    eu,
    us,
    asia,
    jp,
    none
}
