/*
 * Drives an engine sound from two wheel speeds. Start plays Demarrage once, and one second later
 * MoteurOn loops Moteur. Each physics step maps the summed absolute angular velocity onto pitch
 * and volume.
 */
using UnityEngine;

public class SoundRoueS : MonoBehaviour
{
    public angularvelocityS avr1;
    public angularvelocityS avr2;
    public float AngularMin;
    public float AngularMax;
    public float PitchMin;
    public float PitchMax;
    public float VolumeMin;
    public float VolumeMax;
    public float Volume;
    public float Pitch;
    public AudioSource audios;
    private float t;
    public AudioClip Demarrage;
    public AudioClip Moteur;
    // Start is called before the first frame update
    void Start()
    {
        audios.loop = true;
        audios.clip = Moteur;
        audios.playOnAwake = false;
        audios.PlayOneShot(Demarrage, 2.0f);
        Invoke("MoteurOn", 1.0f);
    }

    void FixedUpdate()
    {
        float A = Mathf.Abs(avr1.AngularVelocity) + Mathf.Abs(avr2.AngularVelocity);
        // t is clamped to 0..1, so speeds outside AngularMin..AngularMax hold pitch and volume at
        // their limits.
        t = Mathf.InverseLerp(AngularMin, AngularMax, A);
        Pitch = Mathf.Lerp(PitchMin, PitchMax, t);
        Volume = Mathf.Lerp(VolumeMin, VolumeMax, t);
        audios.pitch = Pitch;
        audios.volume = Volume;
    }

    void MoteurOn()
    {
        audios.clip = Moteur;
        audios.Play();
    }
}
