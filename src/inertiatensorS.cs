using UnityEngine;

/// <summary>
/// Either writes tensor to the Rigidbody or, with DisplayOnly, copies its value back each frame.
/// </summary>
public class inertiatensorS : MonoBehaviour
{
    public Vector3 tensor;
    public bool DisplayOnly;
    // Start is called before the first frame update
    void Start()
    {
        if(!DisplayOnly)
            GetComponent<Rigidbody>().inertiaTensor = tensor;
    }

    // Update is called once per frame
    void Update()
    {
        if (DisplayOnly)
            tensor = GetComponent<Rigidbody>().inertiaTensor;
    }
}
