/*
 * Checks ScreenshotMaker's saved files and on-screen tip using the stub's black, screen-sized
 * PNGs. Each test starts from an empty screenshots folder under the current directory. A main
 * camera is added only when none exists. Files are checked by reading the PNG header's width and
 * height.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using UnityEngine;
using Xunit;
using static Engine;

public class ScreenshotTests
{
	/// <summary>
	/// The stub's dataPath is the current directory plus /Assets, so this folder sits beside
	/// Assets.
	/// </summary>
	static readonly string folder = Directory.GetCurrentDirectory() + "/screenshots/";

	static ScreenshotMaker Maker()
	{
		if (Directory.Exists(folder))
			Directory.Delete(folder, true);
		Directory.CreateDirectory(folder);
		// Objects outlive each test, so the camera made by the first test serves the rest.
		if (!Camera.main)
			Add<Camera>("MainCamera");
		ScreenshotMaker maker = Add<ScreenshotMaker>();
		maker.gameObject.SendMessage("Start");
		return maker;
	}

	static void AssertScreenSizedPng(string path)
	{
		byte[] png = File.ReadAllBytes(path);
		// The PNG header puts width at byte 16 and height at byte 20, both big-endian, after the
		// 8-byte signature and the first chunk's length and type.
		Assert.Equal(Screen.width, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)));
		Assert.Equal(Screen.height, BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
	}

	[Fact]
	public void KeypadKeys_SaveNumberedScreenshotsBesideAssets_SkippingNumbersOnDisk()
	{
		ScreenshotMaker maker = Maker();
		// Numbers are shared by the six kinds: phone-1 exists, so saves run phone-2, then 3 to 7.
		File.WriteAllBytes(folder + "phone-1.png", new byte[0]);

		Frame(maker, KeyCode.Keypad1, KeyCode.Keypad2, KeyCode.Keypad3, KeyCode.Keypad4, KeyCode.Keypad5, KeyCode.Keypad6);

		foreach (string name in new[] { "phone-2", "tablet7-3", "tablet10-4", "iphone3-5", "iphone4-6", "ipad-7" })
			AssertScreenSizedPng(folder + name + ".png");
	}

	[Fact]
	public void ASave_ShowsItsPathAsATip_UntilTimeIntroShowSecondsHavePassed()
	{
		ScreenshotMaker maker = Maker();

		// The tip shows on the save frame and two more half-second frames, and is gone on the
		// fourth.
		Assert.Contains("GUI.Label: Saved at: ", Log(() => Frame(maker, KeyCode.Keypad1)));
		Assert.Contains("GUI.Label: Saved at: ", Log(() => { Frame(maker); Frame(maker); }));
		Assert.Equal("", Log(() => Frame(maker)));
	}

	[Fact]
	public void SaveScreenshot_WritesAPngWithEachCaptureMethod_GetScreenshotOnlyForTheSynchronousOnes()
	{
		ScreenshotMaker maker = Maker();

		foreach (CaptureMethod method in Enum.GetValues<CaptureMethod>())
		{
			maker.SaveScreenshot(method, method + "-");
			// Each save takes the next number, so the enum value plus one names the file in a
			// fresh folder.
			AssertScreenSizedPng(folder + method + "-" + ((int)method + 1) + ".png");
			// Only capture methods whose names end in _Synch return a texture.
			Assert.Equal(method.ToString().EndsWith("_Synch"), maker.GetScreenshot(method) != null);
		}
	}
}
