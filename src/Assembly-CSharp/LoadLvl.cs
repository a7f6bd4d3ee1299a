using UnityEngine;

public class LoadLvl : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Replaces this scene with the named scene as soon as this object starts.
		Application.LoadLevel("Level.2-1");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
