/*
 * Saves PNG screenshots to a screenshots folder next to the application's data folder. Keypad keys
 * 1 to 6 each trigger a save with their own file-name prefix, and the saved path is shown on
 * screen for timeIntroShow seconds. SaveScreenshot picks a free numbered path, then captures in
 * one of three ways, each done either during the call or in a coroutine that waits for the end of
 * the frame: the engine's own capture, reading screen pixels, or rendering every camera into a
 * render texture. The object persists across scene loads, so the counter and the tip timer carry
 * over.
 */
using System.IO;
using System.Collections;
using UnityEngine;

/// <summary>
/// Asynch members finish the capture after the call returns, either in the engine or in a
/// coroutine. Synch members read the screen during the call.
/// </summary>
public enum CaptureMethod 
{
	AppCapture_Asynch,
	AppCapture_Synch,
	ReadPixels_Asynch,
	ReadPixels_Synch,
	RenderToTex_Asynch,
	RenderToTex_Synch
}
	
public class ScreenshotMaker : MonoBehaviour 
{
	private float privateTimerIntroShow;
	public float timeIntroShow = 2f;
	private string tipText = string.Empty;
	/// <summary>
	/// A single counter is shared by all prefixes. For example, a keypad-1 save followed by a
	/// keypad-2 save gives phone-1.png and then tablet7-2.png.
	/// </summary>
	private int currentCounter = 1;

	void Start()
	{
		privateTimerIntroShow = timeIntroShow;
		DontDestroyOnLoad(this);
	}
	
	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Keypad1))
		{
			SaveScreenshot(CaptureMethod.AppCapture_Asynch, "phone-");
		}
		
		if(Input.GetKeyUp(KeyCode.Keypad2))
		{
			SaveScreenshot(CaptureMethod.AppCapture_Asynch, "tablet7-");
		}
		
		if(Input.GetKeyUp(KeyCode.Keypad3))
		{
			SaveScreenshot(CaptureMethod.AppCapture_Asynch, "tablet10-");
		}
	
		if(Input.GetKeyUp(KeyCode.Keypad4))
		{
			SaveScreenshot(CaptureMethod.AppCapture_Asynch, "iphone3-");
		}
		
		if(Input.GetKeyUp(KeyCode.Keypad5))
		{
			SaveScreenshot(CaptureMethod.AppCapture_Asynch, "iphone4-");
		}
		
		if(Input.GetKeyUp(KeyCode.Keypad6))
		{
			SaveScreenshot(CaptureMethod.AppCapture_Asynch, "ipad-");
		}
		
		// Counts down only while a tip is shown. With timeIntroShow at 2, the text clears about
		// two seconds after appearing. A second save while a tip is showing does not restart the
		// countdown.
		if (!string.IsNullOrEmpty(tipText))
		{
			privateTimerIntroShow -= Time.deltaTime;
			
			if (privateTimerIntroShow <= 0f)
			{
				privateTimerIntroShow = timeIntroShow;
				tipText = string.Empty;
			}
		}
	}
	
	void OnGUI()
	{
		if (!string.IsNullOrEmpty(tipText))
		{
			GUI.Label(new Rect(10, 10, Screen.width - 20, 30), tipText);
		}
	}
	
	public void SaveScreenshot(CaptureMethod method, string fileName)
	{	
		// The /.. step moves up from the data folder, so screenshots land beside it rather than
		// inside it.
		string folder = Application.dataPath + "/../screenshots";
		string path = folder+"/"+fileName+currentCounter+".png";
		
		if(!Directory.Exists(folder)){
			Directory.CreateDirectory(folder);
		}
		
		// Skips numbers already on disk. If prefix-1.png and prefix-2.png exist, the counter
		// advances to 3 before saving.
		while(File.Exists(path)){
			currentCounter ++;
			path = folder+"/"+fileName+currentCounter+".png";
		}
	
	
		if(method == CaptureMethod.AppCapture_Asynch)
		{
			// The engine writes the file later, so it may not exist yet when the path is logged
			// below.
			Application.CaptureScreenshot(path);
		}
		else if(method == CaptureMethod.AppCapture_Synch)
		{
			
			Texture2D tex = GetScreenshot(CaptureMethod.AppCapture_Synch);
			byte[] bytes = tex.EncodeToPNG();
			
			File.WriteAllBytes(path, bytes);
			
			DestroyObject(tex);
		}
		else if(method == CaptureMethod.ReadPixels_Asynch)
		{
			// The coroutine variants write the file at the end of this frame or later, after the
			// tip text has already been set.
			StartCoroutine(SaveScreenshot_ReadPixelsAsynch(path));
		}
		else if(method == CaptureMethod.ReadPixels_Synch)
		{
			
			Texture2D tex = GetScreenshot(CaptureMethod.ReadPixels_Synch);
			byte[] bytes = tex.EncodeToPNG();
			
			File.WriteAllBytes(path, bytes);
			
			DestroyObject(tex);
		}
		else if(method == CaptureMethod.RenderToTex_Asynch)
		{
			StartCoroutine(SaveScreenshot_RenderToTexAsynch(path));
		}
		else
		{
			
			Texture2D tex = GetScreenshot(CaptureMethod.RenderToTex_Synch);
			byte[] bytes = tex.EncodeToPNG();
			
			File.WriteAllBytes(path, bytes);
			
			DestroyObject(tex);
			
		}
		
		
		
		Debug.Log("Saved at: " + path);
		tipText = "Saved at: " + path;
		
		// Advances after every save, so the next save gets a new number even before an
		// asynchronously written file appears on disk.
		currentCounter ++;
		
	}
	
	
	IEnumerator SaveScreenshot_ReadPixelsAsynch(string filePath)
	{
		
		// ReadPixels reads the current render target, so waiting until the end of the frame
		// captures the fully rendered frame.
		yield return new WaitForEndOfFrame();
		
		//Create a Texture2D
		Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		
		// Encoding and writing are deferred to the next frame, so they do not run in the same
		// frame as the read.
		yield return 0;
		
		byte[] bytes = texture.EncodeToPNG();
		File.WriteAllBytes(filePath, bytes);
		
		DestroyObject(texture);
		
	}
	
	IEnumerator SaveScreenshot_RenderToTexAsynch(string filePath)
	{
		
		yield return new WaitForEndOfFrame();
		
		//Create a RenderTexture
		RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
		Texture2D screenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		
		//Render all Cameras
		foreach(Camera cam in Camera.allCameras)
		{
			// Every camera draws into the same rt in turn and is detached right afterwards, so the
			// image holds all cameras' output.
			cam.targetTexture = rt;
			cam.Render();
			cam.targetTexture = null;
		}
		
		//Set & Read the RenderTexture
		RenderTexture.active = rt;
		// ReadPixels copies from RenderTexture.active, which is why rt is made active just before
		// this read.
		screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		
		//Reset the targetTexture and active RenderTexture
		Camera.main.targetTexture = null;
		RenderTexture.active = null;
		// rt can be released here because the pixels now live in screenShot.
		Destroy(rt);
		
		yield return 0;
		
		byte[] bytes = screenShot.EncodeToPNG();
		File.WriteAllBytes(filePath, bytes);
		
		DestroyObject(screenShot);
		
	}
	
	/// <summary>
	/// Returns a new texture that the caller must destroy, as SaveScreenshot does after encoding.
	/// The Asynch methods fall through to null.
	/// </summary>
	public Texture2D GetScreenshot(CaptureMethod method)
	{
		
		if(method == CaptureMethod.AppCapture_Synch)
		{
			
			// Captures the screen into a texture at once, so, as with ReadPixels_Synch, the result
			// depends on when in the frame this is called.
			return ScreenCapture.CaptureScreenshotAsTexture();
			
		}
		else if(method == CaptureMethod.ReadPixels_Synch)
		{
			
			Texture2D screenshot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
			screenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
			
			return screenshot;
			
		}
		else if(method == CaptureMethod.RenderToTex_Synch)
		{
			
			//Create a RenderTexture
			RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
			Texture2D screenShot = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
			
			//Render all Cameras
			foreach(Camera cam in Camera.allCameras)
			{
				cam.targetTexture = rt;
				cam.Render();
				cam.targetTexture = null;
			}
			
			//Set & Read the RenderTexture
			RenderTexture.active = rt;
			// As in the coroutine version, rt must be the active render texture for this read to
			// see the cameras' output.
			screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
			
			//Reset the targetTexture and active RenderTexture
			Camera.main.targetTexture = null;
			RenderTexture.active = null;
			Destroy(rt);
			
			return screenShot;
			
		}
		else
		{
			return null;
		}
		
	}
	
	
}
