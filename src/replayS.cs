using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves the object along a recorded Path, interpolating pose between consecutive points.
/// </summary>
public class replayS : MonoBehaviour
{
    Transform ship;

    public List<Point> Path;
    public float ReplaySpeed = 1.0f;

    public void SetPath(List<Point> p)
    {
        // Copies the list so later changes to the source do not affect replay.
        Path = new List<Point>(p);
    }

    public void Play()
    {
        ship = gameObject.transform;
        StartCoroutine("CPlay");
    }

    public void Stop()
    {
        StopCoroutine("CPlay");
    }

    IEnumerator CPlay()
    {
        // On prépare la boucle :
        int n = 1;
        float t0 = Time.time;

        // Starts at n = 1 because each segment runs from point n-1 to n; fewer than two points
        // plays nothing.
        while (n < Path.Count)
        {
            // ReplaySpeed scales elapsed time: at 2, five real seconds reach point time 10.
            float dt = (Time.time - t0) * ReplaySpeed;
            // On détermine les positions limites :
            Vector3 pos0 = new Vector3(Path[n - 1].pos.x, Path[n - 1].pos.y, Path[n - 1].pos.z);
            Vector3 pos1 = new Vector3(Path[n].pos.x, Path[n].pos.y, Path[n].pos.z);
            // On détermine les orientations limites :
            Quaternion quat0 = new Quaternion(Path[n - 1].rot.x, Path[n - 1].rot.y,
                Path[n - 1].rot.z, Path[n - 1].rot.w);
            Quaternion quat1 = new Quaternion(Path[n].rot.x, Path[n].rot.y,
                Path[n].rot.z, Path[n].rot.w);

            // Points whose time is already passed are skipped without being shown.
            while (dt < Path[n].t) // Tant qu'on est entre les instants n-1 et n :
            {
                // t est la "position" de dt entre Path[n-1].t et Path[n].t (t entre 0 et 1) :
                float t = (dt - Path[n - 1].t) / (Path[n].t - Path[n - 1].t);
                // On change la position du modèle :
                ship.position = Interpolate(pos0, pos1, t);
                ship.rotation = Quaternion.Slerp(quat0, quat1, t);
                // Steps with physics to match the fixed-step timing used when recording.
                yield return new WaitForFixedUpdate();
                dt = (Time.time - t0) * ReplaySpeed;
            }
            n++;
        }
    }

    Vector3 Interpolate(Vector3 a, Vector3 b, float t)
    {
        return a * (1 - t) + b * t;
    }
}
