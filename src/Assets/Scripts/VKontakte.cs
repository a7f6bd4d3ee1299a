/*
 * Hides and disables clicks on "Button:Vkontakte" unless the system language is Russian, and on
 * "Button:WelreRio" when it is; other objects are untouched.
 */
using UnityEngine;



public class VKontakte : MonoBehaviour
{

		void Start ()
		{
			if ((Application.systemLanguage.ToString() != "Russian") && (gameObject.name == "Button:Vkontakte"))
			{
				renderer.enabled = false;
				Destroy (gameObject.collider);
			}
			else if ((Application.systemLanguage.ToString() == "Russian") && (gameObject.name == "Button:WelreRio"))
			{
				renderer.enabled = false;
				Destroy (gameObject.collider);
			}
		}
	
		void Update ()
		{
		}

	}
