/*
 * Saves screenTexture as a timestamped PNG in persistent storage and, when not in the editor,
 * hands it to Android for sharing. Start writes the file, then calls a static ShareMeClick on a
 * Java class, passing the current activity. ShareScreenshot waits for the end of the frame, writes
 * another PNG and launches an ACTION_SEND intent that carries the image URI, a text line and a
 * subject. isProcessing is true only while ShareScreenshot runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class WhatsUpShare : MonoBehaviour {
	bool isProcessing = false;
	AndroidJavaClass shareActivityClass;
	public GUIText getTexture;
		public Texture2D screenTexture;
	
	
	void Start()
	{
		// Keeps the GUIText object alive across scene loads.
		DontDestroyOnLoad(getTexture.gameObject);

		byte[] _bytes =screenTexture.EncodeToPNG();
		// The timestamp has one-second resolution, so two saves within the same second write to
		// the same file.
		string _path = Path.Combine(Application.persistentDataPath,DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
		File.WriteAllBytes(_path,_bytes);
		// As in ShareScreenshot, the Android calls are made only on a device.
		if (Application.isEditor) return;

		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + _path);
	
		AndroidJavaClass _unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject _unityActivity = _unityClass.GetStatic<AndroidJavaObject>("currentActivity");
		
		shareActivityClass = new AndroidJavaClass("com.example.com.galrotor.sharefunda.MainActivity");
      shareActivityClass.CallStatic("ShareMeClick", new object[] { _unityActivity });
	}

	void SpecialShare()
    {
    }

    public IEnumerator ShareScreenshot()
	{
        isProcessing = true;
		// Defers the encoding to the end of the current frame.
		yield return new WaitForEndOfFrame();

		byte[] dataToSave = screenTexture.EncodeToPNG();
		string destination = Path.Combine(Application.persistentDataPath,DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        Debug.Log(destination);
		File.WriteAllBytes(destination, dataToSave);

		if (!Application.isEditor)
		{
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);

            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Play The Best Ball Game https://play.google.com/store/apps/details?id=com.galrotor.samuraicreed");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Play The Best Ball Game");
            intentObject.Call<AndroidJavaObject>("setType", "image/png");


            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            // Launches the intent from Unity's current Android activity.
            currentActivity.Call("startActivity", intentObject);

        }
		isProcessing = false;
	}

}
