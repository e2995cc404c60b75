/*
 * Turns a sun-moon dial and shows the day number each time CycleJourNuitS.S_JourNuit fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISoleilLuneS
    : MonoBehaviour
{
	public RectTransform soleillune ;
	public Text tex;

	void OnEnable ()
	{
		CycleJourNuitS.S_JourNuit += setsoleillune;
	}
	void OnDisable ()
	{
		CycleJourNuitS.S_JourNuit -= setsoleillune;
	}
	void setsoleillune (float day, float d, float rising)
	{
		// One full turn per day: day 2.25 gives -810 degrees, the same as -90, and the text "Day
		// 2".
		soleillune.rotation = Quaternion.Euler (0, 0, -day * 360);
		tex.text = "Day " + (int)day;
	}
}
