/*
 * Animator state behaviour that raises the static S_Zombie event with s and value. It sends true
 * once per animation loop while the state plays, and false when the state is left.
 */
using UnityEngine;

public class AttackS : StateMachineBehaviour
{
    public string s;
    private int a;
    public float value = 0.05f;
    public float timing = 0.3f;

    public delegate void S_SZombie(string s, bool b, float value);

    public static event S_SZombie S_Zombie;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        a = 0;
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Counts loops offset by timing, so with timing 0.3 cycle is 1 on entry (the event fires
        // at once), then becomes 2 at normalizedTime 0.7 and fires again, 30% before each loop
        // ends.
        int cycle = (int)(stateInfo.normalizedTime + 1f + timing);
        if (cycle != a)
        {
            a = cycle;
            if (S_Zombie != null)
            {
                S_Zombie(s, true, value);
            }
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (S_Zombie != null)
        {
            S_Zombie(s, false, value);
        }
    }
}
