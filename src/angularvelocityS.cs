/*
 * Reads the rigidbody's spin about the local right axis each physics step; Set stores max and caps
 * the rigidbody's angular velocity.
 */
using UnityEngine;

public class angularvelocityS : MonoBehaviour
{
    Rigidbody rb;
    public float max = 20.0f;
    public float AngularVelocity;

    // Start is called before the first frame update
    void Start()
    {
        Set(max);
    }

    void FixedUpdate()
    {
        AngularVelocity = Vector3.Dot(rb.angularVelocity, transform.right);
    }

    public void Set(float a)
    {
        max = a;
        rb = GetComponent<Rigidbody>();
        rb.maxAngularVelocity = a;
    }
}
