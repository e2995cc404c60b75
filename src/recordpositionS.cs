/*
 * Records the object's position, rotation and elapsed time into Path. Recording starts when
 * UIStart fires, samples every DT seconds and stops when UIArrivee fires. The events are
 * subscribed only if RecordingEnabled is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class recordpositionS : MonoBehaviour
{
    public bool RecordingEnabled;
    // référence à la liste des points :
    public List<Point> Path;
    public int n;        // nombre de points stockés
    public float DT = 0.1f;

    public bool Recording;
    float t0;

    void OnEnable()
    {
        if (RecordingEnabled)
        {
            UIStart.S_Start += StartRecord;
            UIArrivee.S_Stop += StopRecord;
        }
    }

    void OnDisable()
    {
        if (RecordingEnabled)
        {
            UIStart.S_Start -= StartRecord;
            UIArrivee.S_Stop -= StopRecord;
        }
    }

    void Start()
    {
        n = 0;
    }

    public void StartRecord(Collider c)
    {
        Recording = true;
        t0 = Time.time;
        RecordOne();
        // RecordOne above takes the sample at time 0, so the repeating samples start one DT later:
        // with DT at 0.1 they land at 0.1, 0.2 and so on.
        InvokeRepeating("Record", DT, DT);
    }

    public void StopRecord(Collider c)
    {
        // Takes a final sample at the stop moment before cancelling the repeats.
        RecordOne();
        Recording = false;
        CancelInvoke("Record");
    }

    void RecordOne()
    {
        Point p = default(Point);
        p.pos.x = transform.position.x;
        p.pos.y = transform.position.y;
        p.pos.z = transform.position.z;
        p.rot.x = transform.rotation.x;
        p.rot.y = transform.rotation.y;
        p.rot.z = transform.rotation.z;
        p.rot.w = transform.rotation.w;
        p.t = Time.time - t0;
        Path.Add(p);
        n++;
    }

    public void Record()
    {
        RecordOne();
    }
}
