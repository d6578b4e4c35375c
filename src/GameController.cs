/*
 * Drives the in-game UI: Escape or a UI call toggles the pause menu against the play buttons,
 * restart reloads the level, and the car/on-foot swap flips whichever button set is active.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{

		public GameObject pauseMenu;
		public GameObject buttons;
		public GameObject carButtons;
		public GameObject playerButtons;
		public GameObject enterExitButtons;

		// Use this for initialization
		void Start ()
		{
				pauseMenu.SetActive (false);
				buttons.SetActive (true);
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (Input.GetKeyUp (KeyCode.Escape)) 
				{
						PauseResumeGame ();
				}
		}

		public void EnterExitCar()
		{
				ChangeButtons ();
		}

		public void RestartGame ()
		{
				// Restores normal time first, because timeScale is left near zero while paused.
				if (Time.timeScale < 1.0f) {
						Time.timeScale = 1.0f;
				}

				AdManager.getInstance.ShowRandomOneAdFullScreen ("level_failed", 40);
				Application.LoadLevel (Application.loadedLevel);
		}

		public void PauseResumeGame ()
		{		
				// Reads the menu state before it is toggled, so closing the menu resumes at 1 and
				// opening it nearly freezes time.
				Time.timeScale = pauseMenu.activeInHierarchy ? 1.0f : 0.0000000001f;
				pauseMenu.SetActive (!pauseMenu.activeInHierarchy);
				buttons.SetActive (!pauseMenu.activeInHierarchy);
		}

		public void ChangeButtons ()
		{
				if (carButtons.activeInHierarchy) {
						playerButtons.SetActive (true);
						carButtons.SetActive (false);
				} else {
						playerButtons.SetActive (false);
						carButtons.SetActive (true);
				}
		}

		public void HideEnterButton ()
		{
				enterExitButtons.GetComponent<EasyButton> ().enable = false;

		}

		public void ShowEnterButton ()
		{
				enterExitButtons.GetComponent<EasyButton> ().enable = true;
		}
}
