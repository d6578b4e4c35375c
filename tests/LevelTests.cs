/*
 * Drives the in-game components frame by frame through the test Engine helpers and checks their
 * visible effects. It covers the car righting itself, the dead zone reloading the level, and
 * GameController and PauseManager toggling pause and UI objects. Each frame releases the given
 * keys and advances half a second times timeScale, so the pause tests leave timeScale at 1 for the
 * tests after them. Level reloads are checked through the stub's "LoadLevel" log line.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Engine;

public class LevelTests
{
	[Fact]
	public void AutorotateCar_RightsAndLiftsACarRolledForLongerThanTheTimeout_AnUprightFrameRestartsTheCount()
	{
		// The new object is named AutorotateCar and tagged Car.
		AutorotateCar car = Add<AutorotateCar>("Car");
		car.rotateTimeout = 1f;
		car.gameObject.SendMessage("Start");
		car.transform.eulerAngles = new Vector3(0, 0, 180);
		// Three rolled frames make 1.5 s, then an upright frame, then three more rolled frames;
		// the roll is still 180 afterwards.
		for (int i = 0; i < 3; i++) Frame(car);
		car.transform.eulerAngles = new Vector3(0, 0, 0);
		Frame(car);
		car.transform.eulerAngles = new Vector3(0, 0, 180);
		for (int i = 0; i < 3; i++) Frame(car);
		Assert.Equal(180f, car.transform.eulerAngles.z);

		// The fourth rolled frame rights the car to roll 0 and lifts it to height 5.
		Frame(car);

		Assert.Equal(0f, car.transform.eulerAngles.z);
		Assert.Equal(5f, car.transform.position.y);
	}

	[Fact]
	public void DeadTrigger_ReloadsTheLevelForCarAndPlayer_NotForOtherTags()
	{
		DeadTrigger trigger = Add<DeadTrigger>();
		// Set so a reload shows up as "LoadLevel 2" in the log.
		Application.loadedLevel = 2;
		foreach (string tag in new[] { "Car", "Player" })
			Assert.Contains("LoadLevel 2", Log(() => trigger.gameObject.SendMessage("OnTriggerEnter", Add<Collider>(tag))));

		// An untagged collider logs nothing.
		Assert.Equal("", Log(() => trigger.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("Untagged"))));
	}

	/// <summary>
	/// Car and main buttons start inactive before Start; the first test expects Start to leave the
	/// main buttons active and the pause menu hidden.
	/// </summary>
	static GameController Controller()
	{
		GameController controller = Add<GameController>();
		controller.pauseMenu = Object("pauseMenu");
		controller.buttons = Object("buttons");
		controller.carButtons = Object("carButtons");
		controller.playerButtons = Object("playerButtons");
		controller.enterExitButtons = Object("enterExitButtons");
		controller.enterExitButtons.AddComponent<EasyButton>();
		controller.carButtons.SetActive(false);
		controller.buttons.SetActive(false);
		controller.gameObject.SendMessage("Start");
		return controller;
	}

	[Fact]
	public void GameController_StartsUnpaused_EscapeAndPauseResumeGameToggleThePause()
	{
		GameController controller = Controller();
		Assert.False(controller.pauseMenu.activeInHierarchy);
		Assert.True(controller.buttons.activeInHierarchy);

		// Releasing Escape in a frame pauses: timeScale near zero, pause menu on, buttons off.
		Frame(controller, KeyCode.Escape);
		Assert.True(Time.timeScale < 0.001f);
		Assert.True(controller.pauseMenu.activeInHierarchy);
		Assert.False(controller.buttons.activeInHierarchy);

		controller.gameObject.SendMessage("PauseResumeGame");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(controller.pauseMenu.activeInHierarchy);
		Assert.True(controller.buttons.activeInHierarchy);
	}

	[Fact]
	public void GameController_RestartGame_ResetsTimeScaleShowsAnAdSomeOfTheTimesAndReloadsTheLevel()
	{
		GameController controller = Controller();
		// Pausing first makes RestartGame's reset of timeScale to 1 visible.
		controller.PauseResumeGame();
		Application.loadedLevel = 3;

		string log = Log(() => controller.gameObject.SendMessage("RestartGame"));
		Assert.Equal(1f, Time.timeScale);
		Assert.EndsWith("LoadLevel 3", log.Trim());

		// Fifty restarts all reload, and since ads are random, some but not all of them show one.
		for (int i = 0; i < 49; i++)
			log += Log(() => controller.RestartGame());
		Assert.Equal(50, Regex.Matches(log, "LoadLevel 3").Count);
		Assert.InRange(Regex.Matches(log, " shows ").Count, 1, 49);
	}

	[Fact]
	public void GameController_ChangeButtons_SwapsCarAndPlayerButtons()
	{
		GameController controller = Controller();

		// Car buttons start inactive, so the first call shows them and the second swaps back.
		controller.gameObject.SendMessage("ChangeButtons");
		Assert.True(controller.carButtons.activeInHierarchy);
		Assert.False(controller.playerButtons.activeInHierarchy);

		controller.gameObject.SendMessage("ChangeButtons");
		Assert.False(controller.carButtons.activeInHierarchy);
		Assert.True(controller.playerButtons.activeInHierarchy);
	}

	[Fact]
	public void GameController_EnterExitCar_SwapsCarAndPlayerButtons()
	{
		GameController controller = Controller();

		controller.gameObject.SendMessage("EnterExitCar");

		Assert.True(controller.carButtons.activeInHierarchy);
		Assert.False(controller.playerButtons.activeInHierarchy);
	}

	[Fact]
	public void GameController_HideAndShowEnterButton_SwitchTheEasyButton()
	{
		GameController controller = Controller();
		EasyButton button = controller.enterExitButtons.GetComponent<EasyButton>();

		controller.gameObject.SendMessage("HideEnterButton");
		Assert.False(button.enable);
		controller.gameObject.SendMessage("ShowEnterButton");
		Assert.True(button.enable);
	}

	[Fact]
	public void PauseManager_PausesResumesShowsGameOverAndLeaves()
	{
		PauseManager manager = Add<PauseManager>();
		// On() reads the four objects in this order: pause button, pause menu, finish menu,
		// on-screen controls.
		GameObject[] ui = { manager.pauseButton = Object("pauseButton"), manager.pauseMenu = Object("pauseMenu"),
			manager.finishMenu = Object("finishMenu"), manager.onScreenControls = Object("onScreenControls") };
		bool[] On() => System.Array.ConvertAll(ui, o => o.activeInHierarchy);
		manager.gameObject.SendMessage("Start");
		// After Start only the pause button and the controls are on.
		Assert.Equal(new[] { true, false, false, true }, On());

		Frame(manager, KeyCode.Escape);
		Assert.True(Time.timeScale < 1);
		Assert.Equal(new[] { false, true, false, false }, On());
		manager.gameObject.SendMessage("PauseResumeGame");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new[] { true, false, false, true }, On());

		// After game over, Escape no longer pauses: timeScale stays 1 and only the finish menu is
		// on.
		manager.gameObject.SendMessage("ShowGameOver");
		Frame(manager, KeyCode.Escape);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new[] { false, false, true, false }, On());

		// Setting 0.5 makes the reset to 1 by RestartGame, and then by GoToMainMenu, observable.
		Time.timeScale = 0.5f;
		Application.loadedLevel = 4;
		Assert.EndsWith("LoadLevel 4", Log(() => manager.gameObject.SendMessage("RestartGame")).Trim());
		Assert.Equal(1f, Time.timeScale);
		Time.timeScale = 0.5f;
		Assert.Equal("LoadLevel Menu", Log(() => manager.gameObject.SendMessage("GoToMainMenu")).Trim());
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PauseManager_WithNoUserInterfaceAssigned_StillPausesAndEndsTheGame()
	{
		// All four UI fields stay null, and pausing and game over must still run.
		PauseManager manager = Add<PauseManager>();
		manager.gameObject.SendMessage("Start");

		Frame(manager, KeyCode.Escape);
		Assert.True(Time.timeScale < 1);
		Frame(manager, KeyCode.Escape);
		Assert.Equal(1f, Time.timeScale);
		manager.gameObject.SendMessage("ShowGameOver");
	}
}
