// Does the engine's part: builds the scene named on the command line from the project's components,
// sends Start, then plays one frame for each line of standard input and prints the frame's state.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The position of each name is the level index recorded below, so Menu is 0, Car is 1 and Level is
// 2.
string[] scenes = { "Menu", "Car", "Level" };
string scene = args.FirstOrDefault();
// With no argument, FirstOrDefault gives null, which matches no name, so the usage line is printed
// and the process exits with code 1.
if (!scenes.Contains(scene))
{
	Console.Error.WriteLine("usage: dotnet run --project example -- SCENE, SCENE one of: " + string.Join(", ", scenes));
	return 1;
}
// Recorded before any component wakes, so a reload of the current level logs this index; in the
// Level scene a reload logs "LoadLevel 2".
Application.loadedLevel = Array.IndexOf(scenes, scene);
Application.loadedLevelName = scene;

// objects receives every message sent below, in creation order; ui is the subset whose active
// names are listed on each frame's status line.
List<GameObject> objects = new List<GameObject>();
List<GameObject> ui = new List<GameObject>();
GameObject Make(string name, string tag = "Untagged", bool isUi = false)
{
	GameObject gameObject = new GameObject(name) { tag = tag };
	objects.Add(gameObject);
	if (isUi)
		ui.Add(gameObject);
	return gameObject;
}
GameObject Ui(string name) => Make(name, isUi: true);

LoadingScreen overlay = null;
AutorotateCar car = null;
Collider faller = null;
GameObject deadZone = null;
if (scene == "Menu")
{
	Make("MainMenu").AddComponent<MainMenuManager>();
	// The overlay is added while its object is inactive, so its Awake runs only at
	// SetActive(true), after texture and font are set.
	GameObject loading = Make("LoadingScreen");
	loading.SetActive(false);
	overlay = loading.AddComponent<LoadingScreen>();
	overlay.texture = new Texture2D(1, 1, TextureFormat.RGB24, false);
	overlay.font = new Font();
	loading.SetActive(true);
	Ui("PlayButton").AddComponent<LoadSceneAsync>().levelName = "Car";
	Make("Title", "HideOnLoad", true);
}
else
{
	// Every scene except Menu gets a dead zone, which the "fall" command needs.
	deadZone = Make("DeadZone");
	deadZone.AddComponent<DeadTrigger>();
}
if (scene == "Car")
{
	GameObject carObject = Make("Car", "Car");
	car = carObject.AddComponent<AutorotateCar>();
	// In the Car scene the car itself is what falls into the dead zone.
	faller = carObject.AddComponent<Collider>();
	GameController controller = Make("GameController").AddComponent<GameController>();
	controller.pauseMenu = Ui("PauseMenu");
	controller.buttons = Ui("Buttons");
	controller.carButtons = Ui("CarButtons");
	controller.carButtons.SetActive(false);
	controller.playerButtons = Ui("PlayerButtons");
	controller.enterExitButtons = Ui("EnterExitButton");
	controller.enterExitButtons.AddComponent<EasyButton>();
	Make("ScreenshotMaker").AddComponent<ScreenshotMaker>();
	Make("Camera", "MainCamera").AddComponent<Camera>();
}
if (scene == "Level")
{
	faller = Make("Player", "Player").AddComponent<Collider>();
	PauseManager manager = Make("PauseManager").AddComponent<PauseManager>();
	manager.pauseButton = Ui("PauseButton");
	manager.pauseMenu = Ui("PauseMenu");
	manager.finishMenu = Ui("FinishMenu");
	manager.onScreenControls = Ui("OnScreenControls");
}

void Send(string method, object value = null)
{
	foreach (GameObject gameObject in objects)
		gameObject.SendMessage(method, value);
}

// Start reaches every object once, before the first frame.
Send("Start");
string line;
// Each line of input is one frame; the loop ends at end of input.
for (int frame = 1; (line = Console.ReadLine()) != null; frame++)
{
	// A line splits into at most two words, so "roll 180" gives word "roll" and argument "180",
	// and an empty line gives no words.
	string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
	string word = words.FirstOrDefault() ?? "";
	string argument = words.ElementAtOrDefault(1);
	// A KeyCode name such as Escape counts as released this frame; any other line passes no keys,
	// which clears last frame's key.
	bool isKey = Enum.TryParse(word, out KeyCode key);
	Input.SetKeysUp(isKey ? new[] { key } : new KeyCode[0]);
	// The roll is applied before Update, and its argument must parse as a float.
	if (word == "roll" && car)
		car.transform.eulerAngles = new Vector3(0, 0, float.Parse(argument));
	// Each frame lasts half a second of game time, scaled, so a paused game (timeScale 0) gets a
	// deltaTime of 0.
	Time.deltaTime = 0.5f * Time.timeScale;

	Send("Update");
	// In Menu there is no faller, so "fall" instead reaches the else branch and is sent as a
	// message named fall; other words become messages carrying an int argument when one parses,
	// else the text or null.
	if (word == "fall" && faller)
		deadZone.SendMessage("OnTriggerEnter", faller);
	else if (word != "" && word != "roll" && !isKey)
		Send(word, int.TryParse(argument, out int number) ? number : argument);
	// OnGUI runs after the command, so labels show its effect in the same frame.
	Send("OnGUI");

	// In Menu, the first frame prints "frame 1: timeScale 1, on: PlayButton Title".
	string status = $"frame {frame}: timeScale {Time.timeScale:0.##}, on: {string.Join(" ", ui.Where(o => o.activeInHierarchy).Select(o => o.name))}";
	// Only the Menu scene has an overlay.
	if (overlay)
		status += ", loading overlay " + (overlay.guiText.enabled ? "shown" : "hidden");
	// Only the Car scene has a car.
	if (car)
		status += $", car roll {car.transform.eulerAngles.z:0.#} height {car.transform.position.y:0.#}";
	Console.WriteLine(status);
}
return 0;
