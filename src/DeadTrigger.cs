using UnityEngine;

public class DeadTrigger : MonoBehaviour 
{

		// Use this for initialization
		void Start () 
		{
		
		}
	
		// Update is called once per frame
		void Update () 
		{
	
		}

		/// <summary>
		/// Only colliders tagged Car or Player reload the current level.
		/// </summary>
		void OnTriggerEnter(Collider col)
		{
				if(col.tag.Equals("Car") || col.tag.Equals("Player"))
				{
						Application.LoadLevel (Application.loadedLevel);
				}
		}
}
