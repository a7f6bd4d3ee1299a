/*
 * Destroys this object once three seconds have passed since application start.
 */
using UnityEngine;



public class Splash : MonoBehaviour
{

		void Start ()
		{
	
		}
			
		void Update ()
		{
			if (Time.realtimeSinceStartup >= 3)
			{
				Destroy(gameObject);
			}
		}

	}
