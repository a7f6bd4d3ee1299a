/*
 * Shows, hides, toggles, reports or destroys the game object this component sits on, letting menu
 * code switch highlights and panels through one reference.
 */
using UnityEngine;



public class ActiveControl : MonoBehaviour
{

		void Start ()
		{
	
		}

		public void Activate()
		{
			gameObject.active = true;
		}
		
		public void DeActivate()
		{
			gameObject.active = false;
		}
		
		public void ChangeActive()
		{
			if (gameObject.active)
			{
				DeActivate();
			}
			else
			{
				Activate();
			}
		}
		
		public bool Status()
		{
			return gameObject.active;
		}
		
		public void Destroy()
		{
			Destroy(gameObject);
		}
}
