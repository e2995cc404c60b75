/*
 * Turns the device's tilt in the screen plane into a signed angle in degrees and sends it each
 * frame through the static S_Accelerometer event. Enabling or disabling the component sends 0 so
 * listeners can reset.
 */
using UnityEngine;

public class AccelerometreS : MonoBehaviour
{
    public float MinA = 0.5f;
    public float acc;
    public float acc2;
    public float acc3;
    public float agl;
    private Vector2 a;
    private Vector3 v;

    public delegate void S_SAccelerometer(float t);

    public static event S_SAccelerometer S_Accelerometer;

    private void Start()
    {
        enabled = true;
    }

    private void OnEnable()
    {
        if (S_Accelerometer != null)
        {
            S_Accelerometer(0f);
        }
    }

    private void OnDisable()
    {
        if (S_Accelerometer != null)
        {
            S_Accelerometer(0f);
        }
    }

    private void Update()
    {
        v = Input.acceleration;
        // A zero reading is skipped, which keeps the previous values and sends no event this
        // frame.
        if (v == Vector3.zero)
        {
            return;
        }
        a.x = v.x;
        a.y = v.y;
        a = a.normalized;
        acc = Mathf.Abs(a.y);
        // Maps |y| from MinA..1 onto 0..1, and values below MinA clamp to 0; e.g. MinA 0.5 and |y|
        // 0.75 give 0.5, and Acos then yields 60 degrees.
        acc2 = (acc - MinA) / (1f - MinA);
        if (acc2 < 0f)
        {
            acc2 = 0f;
        }
        acc3 = 1f - acc2;
        if (a.x < 0f)
        {
            acc3 = 0f - acc3;
        }
        // The angle is 0 when |y| is 1 and 90 when |y| is at or below MinA, and the sign follows
        // x.
        agl = Mathf.Acos(acc2);
        agl = 180f * agl / Mathf.PI;
        if (a.x < 0f)
        {
            agl = 0f - agl;
        }
        if (S_Accelerometer != null)
        {
            S_Accelerometer(agl);
        }
    }

    public void sensibility(float s)
    {
        MinA = s;
    }
}
