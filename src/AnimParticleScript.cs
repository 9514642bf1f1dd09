using UnityEngine;

public class AnimParticleScript : MonoBehaviour {

	public GameObject particleObj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Only switches the particle object on; nothing here switches it off.
	/// </summary>
	public void animParticleFunc()
	{
		particleObj.SetActive(true);
	}
}
