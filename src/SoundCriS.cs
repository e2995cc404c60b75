/*
 * Plays a random clip from ClipCri whenever the acceleration read from acc exceeds LimitAcc, at
 * most once every Dt seconds.
 */
using UnityEngine;

public class SoundCriS : MonoBehaviour
{
    public float LimitAcc = 20.0f;
    public float Dt = 2.0f;
    public AudioClip[] ClipCri;
    public AudioSource audios;
    public AccelerationS acc;
    private float t0;
    // Start is called before the first frame update
    void Start()
    {
        t0 = 0;
    }

    void FixedUpdate()
    {
        // t0 starts at 0, so with Dt at 2 the first shout can only come after two seconds.
        if (acc.AccelerationF > LimitAcc && Time.time - t0 > Dt)
        {
            int n = Random.Range(0, ClipCri.Length);
            audios.PlayOneShot(ClipCri[n]);
            t0 = Time.time;
        }
    }
}
