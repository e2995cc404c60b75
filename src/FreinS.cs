/*
 * Drives four wheel joints as brakes and swaps the tail-light material to match. Start puts every
 * X drive in no-drive mode and uses the unlit material. Each physics step, frein above 0.5
 * switches the drives to velocity mode and lights the lamps, and frein below 0.5 restores both.
 * S_Frein is raised every step the brake stays on.
 */
using UnityEngine;

public class FreinS : MonoBehaviour {


	public ConfigurableJoint cj_rarg;
	public ConfigurableJoint cj_rard;
	public ConfigurableJoint cj_ravg;
	public ConfigurableJoint cj_ravd;
	
	public float Spring;
	public float Damper;
	private bool fr;
	public float frein;

    public delegate void S_SFrein();
    public static event S_SFrein S_Frein;

	public MeshRenderer FeuxArrieres;
	public Material material_frein_eteint;
	public Material material_frein_allume;
    
	// Use this for initialization
	void Start () {
		cj_rarg.angularXDrive=Set(cj_rarg.angularXDrive,JointDriveMode.None);
		cj_rard.angularXDrive=Set(cj_rard.angularXDrive,JointDriveMode.None);
		cj_ravg.angularXDrive=Set(cj_ravg.angularXDrive,JointDriveMode.None);
		cj_ravd.angularXDrive=Set(cj_ravd.angularXDrive,JointDriveMode.None);

		FeuxArrieres.material=material_frein_eteint;
	}
	
	void FixedUpdate () {
		// The fr flag makes each switch happen once per crossing; a value of exactly 0.5 leaves
		// the current state alone.
		if (frein>0.5f && !fr){
			fr=true;
			cj_rard.targetVelocity=Vector3.zero;
			cj_rarg.targetVelocity=Vector3.zero;
			
			cj_rarg.angularXDrive=Set(cj_rarg.angularXDrive,JointDriveMode.Velocity);
			cj_rard.angularXDrive=Set(cj_rard.angularXDrive,JointDriveMode.Velocity);
			cj_ravg.angularXDrive=Set(cj_ravg.angularXDrive,JointDriveMode.Velocity);
			cj_ravd.angularXDrive=Set(cj_ravd.angularXDrive,JointDriveMode.Velocity);
			
			FeuxArrieres.material=material_frein_allume;
		}
		if (fr && frein<0.5f){
			fr=false;
			cj_rarg.angularXDrive=Set(cj_rarg.angularXDrive,JointDriveMode.None);
			cj_rard.angularXDrive=Set(cj_rard.angularXDrive,JointDriveMode.None);
			cj_ravg.angularXDrive=Set(cj_ravg.angularXDrive,JointDriveMode.None);
			cj_ravd.angularXDrive=Set(cj_ravd.angularXDrive,JointDriveMode.None);

			FeuxArrieres.material=material_frein_eteint;
		}
		if (fr && S_Frein != null) S_Frein();
	}

/// <summary>
/// Returns a modified copy of the struct; Spring and Damper are applied in both modes.
/// </summary>
JointDrive Set(JointDrive jd,JointDriveMode m){
		
		jd.mode=m;
		jd.positionSpring=Spring;
		jd.positionDamper=Damper;
		return jd;
	}
}
