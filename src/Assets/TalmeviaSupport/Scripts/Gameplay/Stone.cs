/*
 * On trigger contact, sends Die to any collider tagged Spider or Hedgehog; for spiders, Spider.Die
 * handles it.
 */
using UnityEngine;

public class Stone : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		
		// паук сдох
		if(other.tag == "Spider") {
			other.SendMessage("Die");
		}
		
		// ежик сдох
		else if(other.tag == "Hedgehog") {
			other.SendMessage("Die");
		}
		
	}
	
}
