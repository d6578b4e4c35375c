/*
 * Keeps one persistent overlay, made of a texture and centered text, that is shown while a scene
 * loads. The static LoadLevel calls enable the overlay and deactivate objects tagged HideOnLoad
 * before starting the load. Update then hides the overlay on the first frame when no load is in
 * progress. Later copies destroy themselves in Awake, so the static methods act on the first
 * instance and do nothing if none exists.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour 
{
	public Texture2D texture;
	static LoadingScreen instance;
	public Font font;
	
	private void Awake()
	{
		//Destroy if one already exists
		if(instance)
		{
			Destroy(gameObject);
			// Because the static instance is the surviving copy, this hides that copy and not the
			// one being destroyed.
			hide();
			return;
		}
		
		instance = this;
				
		gameObject.AddComponent<GUIText>().enabled = false;
		gameObject.AddComponent<GUITexture>().enabled = false;
		
		guiText.anchor = TextAnchor.MiddleCenter;
		
		guiText.font = font;
		
		guiTexture.texture = texture;
		guiTexture.transform.position = new Vector3(0, 0, 1);
		
		guiText.text = "Loading please wait...";
		
		//Move it to the middle of the screen
		transform.position = new Vector3(0.5f, 0.5f, 1);
		
		// Keeps the overlay alive through the scene load it is meant to cover.
		DontDestroyOnLoad(this);
		
	}

	public static void show()
	{
		if(!InstanceExists())
			return;
		
		instance.guiTexture.enabled = true;
		instance.guiText.enabled = true;
		
		GameObject[] objectsHiddenOnLoad = GameObject.FindGameObjectsWithTag("HideOnLoad");
		foreach(GameObject objectHiddenOnLoad in objectsHiddenOnLoad)
		{
			objectHiddenOnLoad.SetActive (false); 
		}
	}

	public static void hide()
	{
		if(!InstanceExists())
			return;
		
		instance.guiTexture.enabled = false;
		instance.guiText.enabled = false;
	}
	
	private static bool InstanceExists()
	{
		if(! instance)
		{
			return false;
		}
		
		return true;
	}
	
	private void Update()
	{
		// Runs every frame, so the overlay stays visible only while Application.isLoadingLevel is
		// true.
		if(! Application.isLoadingLevel)
			hide();
	}

	
	public static void LoadLevel(int sceneIndex)
	{
		show();
		Application.LoadLevel(sceneIndex);
	}
	
	public static void LoadLevel(string sceneName)
	{
		show();
		Application.LoadLevel(sceneName);
	}

	
	public void LoadLevelBroadcast(int sceneIndex)
	{		
		
		show();
		
		Application.LoadLevel(sceneIndex);
	}
	
	public void LoadLevelBroadcast(string sceneName)
	{
		show();
		
		Application.LoadLevel(sceneName);
	}
	
	public void ShowRandomAd()
	{
		AdManager.getInstance.ShowRandomOneAdFullScreen("level_failed",60);
	}
	
}
