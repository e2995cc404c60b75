/*
 * Sets the pitch of audios each physics step from how fast the grounded wheels spin. A wheel's
 * absolute angular velocity counts only while its CollideS reports a collision, and the sum is
 * averaged over all four wheels.
 */
using UnityEngine;

public class SoundGravierS : MonoBehaviour
{
    public CollideS c_ravg;
    public CollideS c_ravd;
    public CollideS c_rarg;
    public CollideS c_rard;
    public angularvelocityS av_ravg;
    public angularvelocityS av_ravd;
    public angularvelocityS av_rarg;
    public angularvelocityS av_rard;
    public AudioSource audios;

    public float MinPitch;
    public float MaxPitch = 2.0f;

    public float MinAngularVelocity;
    public float MaxAngularVelocity = 5.0f;

    void FixedUpdate()
    {
        
        float TotalAngularVelocity = 0;

        if (c_ravg.BCollision)
        {
            TotalAngularVelocity += Mathf.Abs(av_ravg.AngularVelocity);
        }

        if (c_ravd.BCollision)
        {
            TotalAngularVelocity += Mathf.Abs(av_ravd.AngularVelocity);
        }
            
        if (c_rarg.BCollision)
        {
            TotalAngularVelocity += Mathf.Abs(av_rarg.AngularVelocity);
        }
            
        if (c_rard.BCollision)
        {
            TotalAngularVelocity += Mathf.Abs(av_rard.AngularVelocity);
        }

        // The divisor is always four, even when fewer wheels touch, so two grounded wheels at 4
        // give an average of 2.
        TotalAngularVelocity /= 4.0f;

        // InverseLerp clamps t to 0..1; with the defaults, an average of 2 gives t = 0.4 and a
        // pitch of 0.8 when MinPitch is 0.
        float t = Mathf.InverseLerp(MinAngularVelocity, MaxAngularVelocity, TotalAngularVelocity);
        float cp = Mathf.Lerp(MinPitch, MaxPitch, t);
        audios.pitch = cp;
    }
}
