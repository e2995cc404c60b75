/*
 * Each physics step derives a day phase from the time since starttime scaled by speed. It
 * broadcasts that phase through S_JourNuit together with a 0..1 brightness and a rising sign.
 */
using UnityEngine;

public class CycleJourNuitS : MonoBehaviour
{
    public float rising = 1f;
    public float AVTemps;
    public float starttime;
    public float dvalue;
    public float day;
    public float speed;

    public delegate void S_SCycleJourNuitS(float day, float dday, float rising);

    public static event S_SCycleJourNuitS S_JourNuit;

    private void Start()
    {
    }

    private void FixedUpdate()
    {
        AVTemps = Time.time;
        day = (Time.time - starttime) * speed;
        dvalue = Mathf.Cos(day * 2f * Mathf.PI);
        // Cosine remapped to 0..1 is 1 at whole day values and 0 at half days; e.g. day 0.25 gives
        // 0.5.
        dvalue = 0.5f * (dvalue + 1f);
        // This gives +1 in the second half of each cycle, while dvalue climbs back towards 1, and
        // -1 in the first half.
        rising = -Mathf.Sign(Mathf.Sin(day * 2f * Mathf.PI));
        if (S_JourNuit != null)
        {
            S_JourNuit(day, dvalue, rising);
        }
    }
}
