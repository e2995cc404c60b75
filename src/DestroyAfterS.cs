/*
 * Destroys its game object Dtime seconds after start; a zero or negative Dtime leaves it alive.
 */
using UnityEngine;

public class DestroyAfterS : MonoBehaviour
{
    public float Dtime = 6f;

    private void Start()
    {
        if (Dtime > 0f)
        {
            Destroy(gameObject, Dtime);
        }
    }
}
