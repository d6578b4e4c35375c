/*
 * When the menu starts, requests a Leadbolt banner, an AppNext more-apps button (unless
 * isAmazonVersion is set) and a random full-screen ad. ShowMoreGames requests an AdColony
 * full-screen ad.
 */
using UnityEngine;

public class MainMenuManager : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		AdManager.getInstance.ShowLeadboltWebBanner(100);
		
		if(!AdManager.getInstance.isAmazonVersion)
			AdManager.getInstance.ShowAppNextMoreAppsButton(false);
		
		AdManager.getInstance.ShowRandomOneAdFullScreen("game_launch",100);

	}

	public void ShowMoreGames()
	{
		AdManager.getInstance.ShowAdColonyFullScreen(100);
	}
}
