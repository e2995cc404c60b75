using System;
using UnityEngine;

/// <summary>
/// One recorded pose of a path: position, rotation and the time since the recording started.
/// </summary>
[Serializable]
public struct Point
{
    public Vector3 pos;
    public Quaternion rot;
    public float t;
}
