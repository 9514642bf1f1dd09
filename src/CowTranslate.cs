using UnityEngine;

public class CowTranslate : MonoBehaviour {

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {

		// Moves 50 units per second along its own back axis, independent of frame rate.
		transform.Translate (Vector3.back * Time.deltaTime * 50f);
	}
}
