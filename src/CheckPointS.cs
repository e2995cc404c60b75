/*
 * When something enters the trigger, sends the static S_Checkpoint event with the parent and this
 * transform. It then activates the antiretour object if antiretourb is set. That object is kept
 * inactive at start and whenever this component is enabled or disabled.
 */
using UnityEngine;

public class CheckPointS : MonoBehaviour
{
    public bool antiretourb = true;
    public Vector3 position;
    public Quaternion rotation;
    public Transform antiretour;

    public delegate void S_SCheckPoint(Transform level, Transform checkpoint);

    public static event S_SCheckPoint S_Checkpoint;

    private void Start()
    {
        if (antiretour != null)
        {
            antiretour.gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // The antiretour object is activated only when some listener is subscribed, because the
        // activation sits inside this check.
        if (S_Checkpoint != null)
        {
            S_Checkpoint(transform.parent, transform);
            if (antiretourb && antiretour != null)
            {
                antiretour.gameObject.SetActive(true);
            }
        }
    }

    private void OnEnable()
    {
        if (antiretour != null)
        {
            antiretour.gameObject.SetActive(false);
        }
    }

    private void OnDisable()
    {
        if (antiretour != null)
        {
            antiretour.gameObject.SetActive(false);
        }
    }
}
