using UnityEngine;

/// <summary>
/// Replaces the computed centre of mass and keeps the resulting inertia tensor for viewing.
/// </summary>
public class centerofmassS : MonoBehaviour
{
    public Vector3 cm;
    public Vector3 Inertia;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Rigidbody>().centerOfMass = cm;
        Inertia = GetComponent<Rigidbody>().inertiaTensor;
    }
}
