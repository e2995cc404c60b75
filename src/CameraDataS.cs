/*
 * Holds two inspector-set transforms, CercleCenter and LookAt, and has no behaviour of its own.
 */
using UnityEngine;

public class CameraDataS : MonoBehaviour
{
    public Transform CercleCenter;
    public Transform LookAt;
}
