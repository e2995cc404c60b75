using UnityEngine;

public class maxpenetrationvelocityS : MonoBehaviour
{
    public float max;
    // Start is called before the first frame update
    void Start()
    {
        // Caps how fast the body is pushed out of overlapping colliders.
        GetComponent<Rigidbody>().maxDepenetrationVelocity = max;
    }
}
