/*
 * Draws a predicted flight path as a trail of 19 clones of the Vector/Round object. Start creates
 * the clones as children of this object. Each Path call places them at 0.2 s steps along the
 * ballistic curve from the given position and velocity under Physics.gravity, shrinking them along
 * the way. Launches that are too slow hide the whole trail.
 */
using UnityEngine;

public class Vector : MonoBehaviour 
{
    private bool Active;

    private GameObject goRound, goTemp;
    /// <summary>
    /// Only slots 1 to 19 are filled; index 0 and the higher slots stay null.
    /// </summary>
    private GameObject[] goArrRound = new GameObject[50];

    private float fTimeIncrement = 0.2f;

    // переменные для прекращения просчетов лишний цыклов
    private float fTime, fSizeRound;
    private Vector3 vVelocity;

    void Start()
    {
        goRound = GameObject.Find("Vector/Round");

        for (int i=1; i<20; i++)
        {
            goArrRound[i] = Clone();
            goArrRound[i].transform.parent = transform;
        }
    }

    private GameObject Clone()
    {
        return (GameObject)Instantiate(goRound, transform.position, Quaternion.identity);
    }

    public void Path(Vector3 vPosition, Vector3 vVelocity)
    {
        // A sqrMagnitude below 25 means a speed under 5 units per second.
        if (vVelocity.sqrMagnitude < 25) { DeActivate(); return; }

        // активируем пути
        Activate();

        // установка первоначальных
        fTime = fTimeIncrement;
    
        // пробежка цыклов
        for (int i=1; i<20; i++)
        {
            // поставляем сайс и устанавливаем уитп объектов
            fSizeRound = 15 - i;
            // Dot i gets scale 15 - i, floored at 3: dot 1 is 14, and dot 12 onward is 3.
            if (fSizeRound < 3) { fSizeRound = 3; }
            goArrRound[i].transform.localScale = new Vector3(fSizeRound,fSizeRound,1);
            // поставляем позицию
            goArrRound[i].transform.position = GetPathPoint(vPosition, vVelocity, fTime);
            // меняем устанавливаем время
            fTime += fTimeIncrement;
        }
    }
    
    Vector3 GetPathPoint(Vector3 vPosition, Vector3 vVelocity, float fTime)
    {
        // Constant-acceleration position p + v·t + g·t²/2, ignoring gravity's z. Dot 1 uses t =
        // 0.2 and dot 19 uses t = 3.8.
        return vPosition + vVelocity* fTime + new Vector3(Physics.gravity.x * fTime*fTime / 2, Physics.gravity.y * fTime*fTime / 2, 0);
    }

    public void Activate() {
        Active = true;
        this.gameObject.active = true;
    }
    public void DeActivate() {
        Active = false;
        this.gameObject.active = false;
    }

    void Update()
    {
        if (Active)
        {
        }
    }
}
