/*
 * Puts a car back upright once it has stayed tipped past 90 degrees on its z axis for
 * rotateTimeout seconds.
 */
using UnityEngine;

public class AutorotateCar : MonoBehaviour 
{
		bool carRotated = false;

		public float rotateTimeout = 2.0f;
		private float tempTime = 2.0f;

		// Use this for initialization
		void Start () 
		{

		}
	
		// Update is called once per frame
		void Update () 
		{
				if (carRotated) 
				{
						tempTime -= Time.deltaTime;
				} 
				else 
				{
						// Reset on every upright frame, so the countdown only covers one unbroken
						// stretch of being tipped.
						tempTime = rotateTimeout; 
				}

				if (this.transform.eulerAngles.z < - 90 && this.transform.eulerAngles.z > - 270 ||
						this.transform.eulerAngles.z >  90 && this.transform.eulerAngles.z < 270) 
				{
							carRotated = true;		

							if (tempTime < 0)
							{
									transform.rotation = Quaternion.identity;
									Vector3 temp = transform.position;
									// Lifts the car after zeroing its rotation, and the timer
									// refills on the next upright frame.
									temp.y += 5;
									transform.position = temp;
							}
				} 
				else 
				{
						carRotated = false;
				}
		}
}
