/*
 * Gives every non-null listed material one shader from the list. The toggle handlers pick index 0
 * or 1 only when switched on.
 */
using UnityEngine;

public class ReplaceShaderS : MonoBehaviour {

	public Shader[] shaders;
	public Material[] materials;



	void Start () {
	
	}

	public void SetShader(int s){
		if(s > shaders.Length-1) return;

		for(int i =0;i< materials.Length;i++){
			if(materials[i] != null) materials[i].shader = shaders[s];
		}

	}

	 public void SetShader0(bool b){
		if(b) SetShader(0);
	}

	  public void SetShader1(bool b){
		if(b) SetShader(1);
	}
}
