using UnityEngine;

public class Preload : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
        // Loads the scene named "Main", which must be in the build settings.
        Application.LoadLevel("Main");
	}

	// Update is called once per frame
	void Update ()
    {
	}
}
