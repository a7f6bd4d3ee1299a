/*
 * Animates one particle spawned by Wind. It travels along the parent's axisDirection at speedMove,
 * wraps to the opposite edge of rectWind, sways sideways and spins. Particles whose parent is
 * tagged WindParticles stay still. The sway target rotatePosition keeps the particle's current
 * local position on the travel axis but takes startPosition on the other axis. That offset's sign
 * flips each time the particle reaches it, so the particle zigzags between mirrored offsets.
 */
using UnityEngine;

public class WindParticle : MonoBehaviour {

    private GameObject objParent;
    private Wind windParent;
    private float newZ;
    private Vector3 nextPosition, startPosition, rotatePosition;
    private bool boolInGame = true;
    private float nextPositionTime;

	// Use this for initialization
	void Start () 
    {
        objParent = transform.parent.gameObject;
        // The parent's tag decides the mode; particles in this mode never read windParent.
        if (objParent.tag == "WindParticles")
        {
            boolInGame = false;
        }
        else
        {
            windParent = objParent.GetComponent<Wind>();
            float speedParticle = Random.Range(0.25f, 1);
        }

        // The local spawn offset sets the sway amplitude: an x of 0.3 sways between 0.3 and -0.3,
        // and an offset of 0 never sways.
        startPosition = transform.localPosition;
        rotatePosition = startPosition;
	}

	// Update is called once per frame
	void Update () 
    {
        if (boolInGame)
        {
            // move to direction
            nextPosition = transform.position;
            if (windParent.axisDirection == 0) // top
            {
                nextPosition.y += windParent.speedMove * Time.deltaTime;
                // The wrap test compares world y against rectWind, which is in world units.
                if (nextPosition.y > windParent.rectWind.yMax)
                    nextPosition.y = windParent.rectWind.yMin;
                transform.position = nextPosition;
                // calculate rotate position
                if (rotatePosition.x == transform.localPosition.x)
                    startPosition.x *= -1;
                rotatePosition = transform.localPosition;
                rotatePosition.x = startPosition.x;
            }
            else if (windParent.axisDirection == 1) // bottom
            {
                nextPosition.y -= windParent.speedMove * Time.deltaTime;
                if (nextPosition.y < windParent.rectWind.yMin)
                    nextPosition.y = windParent.rectWind.yMax;
                transform.position = nextPosition;
                // calculate rotate position
                if (rotatePosition.x == transform.localPosition.x)
                    startPosition.x *= -1;
                rotatePosition = transform.localPosition;
                rotatePosition.x = startPosition.x;
            }
            else if (windParent.axisDirection == 2) // right
            {
                nextPosition.x += windParent.speedMove * Time.deltaTime;
                if (nextPosition.x > windParent.rectWind.xMax)
                    nextPosition.x = windParent.rectWind.xMin;
                transform.position = nextPosition;
                // calculate rotate position
                if (rotatePosition.y == transform.localPosition.y)
                    startPosition.y *= -1;
                rotatePosition = transform.localPosition;
                rotatePosition.y = startPosition.y;
            }
            else if (windParent.axisDirection == 3) // left
            {
                nextPosition.x -= windParent.speedMove * Time.deltaTime;
                if (nextPosition.x < windParent.rectWind.xMin)
                    nextPosition.x = windParent.rectWind.xMax;
                transform.position = nextPosition;
                // calculate rotate position
                if (rotatePosition.y == transform.localPosition.y)
                    startPosition.y *= -1;
                rotatePosition = transform.localPosition;
                rotatePosition.y = startPosition.y;
            }

            // Sideways speed is a tenth of speedRotate; with speedRotate 15 that is 1.5 units per
            // second.
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, rotatePosition, 0.1f * windParent.speedRotate * Time.deltaTime);
            // rotate particle
            newZ += windParent.speedRotate * Time.deltaTime;
            // Keeps the accumulated angle within 0..360.
            if (newZ > 360) newZ -= 360;
            transform.localEulerAngles = new Vector3(0, 0, newZ);
        }
	}
}
