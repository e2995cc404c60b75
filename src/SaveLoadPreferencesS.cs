/*
 * Saves and restores progress through PlayerPrefs: the current level and vehicle by prefab name,
 * money, the vehicle texture and the angular velocity limit. Save stores a name only if a prefab
 * with that name exists under the Resources levels or vehicles folder. Load hides the existing
 * level and vehicle objects, instantiates the saved prefabs under the destination and points the
 * player at the new vehicle. It then restores the texture and angular velocity. Both stop at once
 * when EnableLoadSave is off.
 */
using UnityEngine;

public class SaveLoadPreferencesS : MonoBehaviour {

	public bool EnableLoadSave=true;
	public Transform LoadDestinationFolder;
	public Vector3 PosLevel;
	public  Vector3 PosVehicle;
	public PlayerZombieGameS pzg;
	public PlayerS ps;
	public CycleJourNuitS cjn;

	public void Save(){
		
		if(!EnableLoadSave)return;
		
		print("Save preferences...");
		PlayerPrefs.SetInt("preferences", 1);

		GameObject prefab;
		prefab =Resources.Load("Prefabs/levels/" + pzg.LastLevel.name, typeof( GameObject)) as GameObject;
		if(prefab==null){
			print("Pas trouvé le prefab...");
		}else{
			PlayerPrefs.SetString("level",prefab.name);
		}

		prefab =Resources.Load("Prefabs/Vehicles/" + ps.vehicule.name, typeof( GameObject)) as GameObject;
		if(prefab==null){
			print("Pas trouvé le vehicule...");
		}else{
			PlayerPrefs.SetString("vehicle",prefab.name);
		}


		PlayerPrefs.SetInt("argent",pzg.dollars);  
	}
	
	public void Load(){
		
		if(!EnableLoadSave)return;
		
		print("Load preferences...");

		GameObject prefab;
		string p=PlayerPrefs.GetString("level"); 
		string v=PlayerPrefs.GetString("vehicle"); 
		int a =PlayerPrefs.GetInt("argent");

		// Nothing loads unless both a level and a vehicle name were saved; missing keys read back
		// empty, so a first run returns here before the scene is touched.
		if(p== string.Empty || v== string.Empty) return;

		//je supprime tous les niveaux déjà instancié avec le script nextlevelOnTrigger
		Transform[] childs = LoadDestinationFolder.GetComponentsInChildren<Transform>(true);
		// The search includes inactive objects, and objects holding EnableNextLevelS or vehiculeS
		// are deactivated rather than destroyed before the saved ones are created.
		for(int j=0;j< childs.Length;j++)
		{      
			if(childs[j].GetComponent<EnableNextLevelS>() != null)
				childs[j].gameObject.SetActive(false);

			 if(childs[j].GetComponent<vehiculeS>() != null)
				 childs[j].gameObject.SetActive(false);
		}

		prefab =Resources.Load("Prefabs/levels/" + p, typeof( GameObject)) as GameObject;
		if(prefab==null){
			print("Pas trouvé le prefab...");
		}else{
			GameObject o = Instantiate(prefab, PosLevel , Quaternion.identity) as GameObject;
			o.name=p;
			if(o==null)print("nulll...");
			o.transform.parent = LoadDestinationFolder;
		}

		prefab =Resources.Load("Prefabs/Vehicles/" + v, typeof( GameObject)) as GameObject;
		if(prefab==null){
			print("Pas trouvé le prefab...");
		}else{
			GameObject o = Instantiate(prefab, PosVehicle , Quaternion.identity) as GameObject;
			// Naming the instance after the prefab, without the clone suffix Instantiate adds,
			// lets a later Save find the prefab again from ps.vehicule.name.
			o.name= v;
			o.transform.parent = LoadDestinationFolder;
			ps.vehicule=o.transform;
		}

		pzg.dollars=a;

		LoadTexture();
		LoadAngularVelocity();
	}

	public void DeletePreferences(){
		print("Delete preferences...");
		PlayerPrefs.DeleteAll();
	}
	// c'est une solution simple de save que si tu as un ennemi et que tu le degommes pour que ton ennemi soit supprimé
	public void SaveMoney(){
		PlayerPrefs.SetInt("argent",pzg.dollars); 
	}
	/// <summary>
	/// Stores the current texture's name, which LoadTexture later looks up under the Resources
	/// textures folder.
	/// </summary>
	public void SaveTexture(){
		string name = ps.vehicule.GetComponent<colorS>().material.mainTexture.name;  
		PlayerPrefs.SetString("texture",name); 
	}
	public void LoadTexture(){
		if(PlayerPrefs.HasKey("texture")){
			string tex = PlayerPrefs.GetString("texture");  
			Texture t =Resources.Load("textures/" + tex, typeof( Texture)) as Texture;
			pzg.Setcartexture(t);
			
		}
	}
	public void SaveAngularVelocity(){
		PlayerPrefs.SetFloat("angularv",ps.vehicule.GetComponent<vehiculeS>().MaxAngularVelocity); 
	}
	public void LoadAngularVelocity(){
		if(PlayerPrefs.HasKey("angularv")){
			float t = PlayerPrefs.GetFloat("angularv");  
			pzg.SetCarAngularVelocity(t);
			
		}
	}
}
