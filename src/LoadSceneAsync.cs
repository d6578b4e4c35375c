/*
 * Passes levelName to LoadingScreen.LoadLevel, which shows the overlay and then loads the scene.
 */
using UnityEngine;

public class LoadSceneAsync : MonoBehaviour 
{
	public string levelName;
	
	void OnClick()
	{
		LoadingScreen.LoadLevel(levelName);
	}
}
