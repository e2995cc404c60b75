using UnityEngine;

/// <summary>
/// The zombie's animation type, copied into the Animator's "Type" parameter by ChooseAnimS.
/// </summary>
public class ZombieAnimationS : MonoBehaviour {

	public int type;
}
