/*
 * Fills the area around this object with 1000 clones of the scene object named "Particle". Each
 * clone gets a random integer x in -800..799 and y in -400..399 at z -32, is scaled in x and y by
 * a random 0.25 to 1.25, and is parented here.
 */
using UnityEngine;

public class ParticlesSnow : MonoBehaviour {
	
	private GameObject	objParticle;

	private GameObject	objParticleTmp;
	
	// Use this for initialization
	void Start () {
		
		objParticle						= GameObject.Find ("Particle");
		
		for(int i = 1; i <= 1000; i++){
			float	scale				= Random.Range(0.25f, 1.25f);
			objParticleTmp				= (GameObject)Instantiate(objParticle, new Vector3(Random.Range(-800, 800), Random.Range(-400, 400), -32), transform.rotation);
			objParticleTmp.transform.localScale	= new Vector3(objParticleTmp.transform.localScale.x * scale, objParticleTmp.transform.localScale.y * scale, objParticleTmp.transform.localScale.z);
			objParticleTmp.transform.parent = transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
