/*
 * Switches the game between playing, paused and game-over by toggling the pause button, pause
 * menu, finish menu and on-screen controls, skipping any that are unassigned. Pausing is done
 * through Time.timeScale: any value below 1 counts as paused, and PauseResumeGame, RestartGame and
 * GoToMainMenu all read that shared state. Escape toggles pause until ShowGameOver sets
 * isGameOver. After that, only RestartGame or GoToMainMenu leave the finish menu.
 */
using UnityEngine;

public class PauseManager : MonoBehaviour 
{

	public GameObject pauseButton;
	public GameObject pauseMenu;
	public GameObject finishMenu;
	public GameObject onScreenControls;
	bool isGameOver;
	// Use this for initialization
	void Start () 
	{
	
		if(pauseButton != null)	
		{
			pauseButton.SetActive(true); 
		}
		if(pauseMenu != null)
		{
			pauseMenu.SetActive(false); 

		}
		if (onScreenControls != null)
		{
			onScreenControls.SetActive(true);

		}
		if(finishMenu != null)
		{
			finishMenu.SetActive(false);

		}
		isGameOver = false;
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(!isGameOver && Input.GetKeyUp(KeyCode.Escape))
		{

			PauseResumeGame();
		}
		
	}
	
	public void PauseResumeGame()
	{
		if(Time.timeScale < 1) 
		{
			Time.timeScale = 1;
			
			if(pauseMenu != null)	
				pauseMenu.SetActive(false);
			if(pauseButton != null)	
				pauseButton.SetActive(true);
			if (onScreenControls != null)
				onScreenControls.SetActive(true);

		}
		else 
		{
			// Any value under 1 makes the next call take the resume branch.
			Time.timeScale = 0.000000001f;
			
			if(pauseMenu != null)
				pauseMenu.SetActive(true);
			if(pauseButton != null)	
				pauseButton.SetActive(false);
			if (onScreenControls != null)
				onScreenControls.SetActive(false);

		}
	}

	public void ShowGameOver()
	{
		isGameOver = true;
		
		AdManager.getInstance.ShowRandomOneAdFullScreen("level_failed",50);
		
		if(pauseMenu != null)
			pauseMenu.SetActive(false);
		
		if (onScreenControls != null)
				onScreenControls.SetActive(false);
		
		if(pauseButton != null)	
			pauseButton.SetActive(false);
		
		if(finishMenu != null)
			finishMenu.SetActive(true);	

	}
	
	public void RestartGame()
	{
		// Time.timeScale persists across scene loads, so it is reset first; otherwise a restart
		// from the pause menu would reload the scene still paused.
		if(Time.timeScale < 1) 
		{
			Time.timeScale = 1;
			
		}
		
		AdManager.getInstance.ShowRandomOneAdFullScreen("level_failed",40);
		
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void GoToMainMenu()
	{
		if(Time.timeScale < 1) 
		{
			Time.timeScale = 1;
			
		}
		Application.LoadLevel("Menu");
	}
}
