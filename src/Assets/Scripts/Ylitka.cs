/*
 * Makes a creature pace within 20 units either side of its start x at 1 unit per second, mirroring
 * localScale.x at each turn to face its direction. At the same time it slowly pulses its width by
 * up to 0.05. Start renames the object uniquely and hides every shell, body and eye part. It then
 * shows one random shell, one random body and two different eyes.
 */
using UnityEngine;

public class Ylitka : MonoBehaviour {

    private Vector3 vMax, vMin, vSMax, vSMin;
    private Vector3 vVec = new Vector3(1, 0, 0), vLim = new Vector3(20, 0, 0);
    private Vector3 vSVec = new Vector3(0.05f, 0, 0), vSLim = new Vector3(0.05f, 0, 0);
    private int iDir = 1;
    private int iSDir = 1;

    private ActiveControl[] acShell = new ActiveControl[10];
    private ActiveControl[] acBody = new ActiveControl[4];
    private ActiveControl[] acEye = new ActiveControl[6];

    void Start()
    {
        // A unique name makes the absolute paths below find this creature's own parts rather than
        // another Ylitka's.
        gameObject.name = "Ylitka" + GetInstanceID();

        // Walk limits are the start x ± 20; pulse limits are the starting scale ± 0.05.
        vMax = transform.position + vLim;
        vMin = transform.position - vLim;

        vSMax = transform.localScale + vSLim;
        vSMin = transform.localScale - vSLim;

        for (int i = 1; i <= 9; i++) { acShell[i] = GameObject.Find("/" + gameObject.name + "/shell" + i).GetComponent<ActiveControl>(); acShell[i].DeActivate(); }
        // Random.Range(1, 10) picks 1..9, matching the filled slots; index 0 stays empty.
        acShell[Random.Range(1, 10)].Activate();
        for (int i = 1; i <= 3; i++) { acBody[i] = GameObject.Find("/" + gameObject.name + "/body" + i).GetComponent<ActiveControl>(); acBody[i].DeActivate(); }
        acBody[Random.Range(1, 4)].Activate();
        for (int i = 1; i <= 5; i++) { acEye[i] = GameObject.Find("/" + gameObject.name + "/eye" + i).GetComponent<ActiveControl>(); acEye[i].DeActivate(); }
        int first = 1, sec = 1;
        // Redraws until the two eye indices differ, each in 1..5.
        while (first == sec) { first = Random.Range(1, 6); sec = Random.Range(1, 6); }
        acEye[first].Activate();
        acEye[sec].Activate();
    }

    void Update()
    {
        if (transform.position.x > vMax.x && iDir > 0)
        {
            iDir *= -1;
            transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
        }
        else if (transform.position.x < vMin.x && iDir < 0)
        {
            iDir *= -1;
            transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
        }
        transform.position += vVec * iDir * Time.deltaTime;

        // When facing left, scale.x is negative, so the pulse bounds are mirrored: with a start
        // scale of 1, x swings between -1.05 and -0.95.
        if (transform.localScale.x > 0)
        {
            if (transform.localScale.x > vSMax.x && iSDir > 0) iSDir = -1;
            else if (transform.localScale.x < vSMin.x && iSDir < 0) iSDir = 1;
            transform.localScale += vSVec * iSDir * Time.deltaTime;
        }
        else
        {
            if (transform.localScale.x > -vSMin.x && iSDir > 0) iSDir = -1;
            else if (transform.localScale.x < -vSMax.x && iSDir < 0) iSDir = 1;
            transform.localScale += vSVec * iSDir * Time.deltaTime;
        }
    }
}
