/*
 * Builds a wind zone. The placed object becomes a trigger area and spawns copies of itself, and
 * each copy fills the zone's rectangle with particles that WindParticle drives along
 * axisDirection. The main object clones itself countParticles / countParticleByLayer times (16
 * with the defaults). It calls setChild on each clone before that clone's Start runs, so the clone
 * takes the child path with randomly raised speeds. rectWind holds the zone's world-space bounds,
 * derived from position and scale, and particles read it to wrap around.
 */
using UnityEngine;

public class Wind : MonoBehaviour {
    
    [SerializeField] private int countParticles = 16, countParticleByLayer = 1;
    [SerializeField] public Rect rectWind;
    [SerializeField] public float speedMove = 15;
    [SerializeField] public float speedRotate = 15;

    [SerializeField] private GameObject particle1, particle2, particle3, particle4, particle5, particle6, particle7, particle8;
    [SerializeField] private int particleTmpInt;
    [SerializeField] private GameObject particleTmp;
    [SerializeField] public int axisDirection;

    private GameObject objParticleTmp;
    private bool boolMainWind = true;
    
    /// <summary>
    /// Marks the object as a child and raises each speed by a random 0 to 10; for example, a
    /// speedMove of 15 becomes something in 15..25.
    /// </summary>
    public void setChild()
    {
        boolMainWind = false;
        speedMove = Random.Range(speedMove, speedMove+10);
        speedRotate = Random.Range(speedRotate, speedRotate+10);
    }

    // Use this for initialization
    void Start () 
    {
        // set correct rotation
        transform.rotation = Quaternion.identity;

        if (boolMainWind)
        {
            boolMainWind = false;
            // make childrens
            for (int i = 1; i <= countParticles / countParticleByLayer; i++)
            {
                // The copy inherits this object's scale, so its rectWind covers the same area.
                objParticleTmp = (GameObject)Instantiate(gameObject, transform.position, transform.rotation);
                objParticleTmp.GetComponent<Wind>().setChild();
            }
            boolMainWind = true;
            // set name
            if (axisDirection == 0) 
                gameObject.name = "WindToTop";
            else if (axisDirection == 1) 
                gameObject.name = "WindToBottom";
            else if (axisDirection == 2) 
                gameObject.name = "WindToRight";
            else if (axisDirection == 3) 
                gameObject.name = "WindToLeft";
            // add collider
            BoxCollider boxCollider = gameObject.AddComponent("BoxCollider") as BoxCollider;
            boxCollider.isTrigger = true;
            // A unit box is scaled by the object's localScale, so the trigger spans the zone in x
            // and y and reaches deep in z.
            boxCollider.size = new Vector3(1, 1, 100);
        }

        // Rectangle centred on the object: position 0,0 with scale 10x4 gives x from -5 to 5 and y
        // from -2 to 2.
        rectWind = new Rect(transform.position.x - transform.localScale.x / 2, transform.position.y - transform.localScale.y / 2, transform.localScale.x, transform.localScale.y);

        if (boolMainWind)
            return;

        // make layer
        transform.localScale = new Vector3(1, 1, 1);
        for (int i = 1; i <= countParticleByLayer; i++)
        {
            // Integer Random.Range excludes its upper bound, so this picks 1 to 8.
            particleTmpInt = Random.Range(1, 9);
            if (particleTmpInt == 1)
                particleTmp = particle1;
            else if (particleTmpInt == 2)
                particleTmp = particle2;
            else if (particleTmpInt == 3)
                particleTmp = particle3;
            else if (particleTmpInt == 4)
                particleTmp = particle4;
            else if (particleTmpInt == 5)
                particleTmp = particle5;
            else if (particleTmpInt == 6)
                particleTmp = particle6;
            else if (particleTmpInt == 7)
                particleTmp = particle7;
            else if (particleTmpInt == 8)
                particleTmp = particle8;

            // Particles spawn at z 0 and then follow this layer as its children.
            objParticleTmp = (GameObject)Instantiate(particleTmp, new Vector3(Random.Range(rectWind.xMin, rectWind.xMax), Random.Range(rectWind.yMin, rectWind.yMax), 0), Quaternion.identity);
            objParticleTmp.transform.parent = transform;
        }

        // The layer moves to z -33 only after spawning, which carries its child particles with it.
        transform.position = new Vector3(transform.position.x, transform.position.y, -33);
    }
}
