/*
 * Shows or hides all child objects from the count sent by the UITradeCenterS vaccine event. They
 * start hidden, and any value above zero shows them.
 */
using UnityEngine;

public class VaccinS : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        displayvaccin(0);
    }

    void OnEnable()
    {
        UITradeCenterS.S_VaccinMission += displayvaccin;
    }

    void OnDisable()
    {
        UITradeCenterS.S_VaccinMission -= displayvaccin;
    }

    void displayvaccin(int v)
    {
        bool display = true;
        if (v <= 0)
        {
            display = false;
        }
        foreach (Transform t in transform)
        {
            t.gameObject.SetActive(display);
        }
    }
}
