/*
 * Draws a pause toggle near the top-right corner. Pausing stores the current time scale and sets
 * it to zero, and resuming restores the stored value, so the speed-up built by Timer is kept.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	private bool paused = false;
	public Texture2D pauseOff;
	public Texture2D pauseOn;
	private float previousTimeScale;
	public GUIStyle guiStyle;
	
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnGUI()
	{
		if (!paused)
			if (GUI.Button(new Rect(Screen.width*0.9f, Screen.height*0.05f, Screen.width*0.05f, Screen.height*0.05f), pauseOff, guiStyle))
		{
			Debug.Log("boop");
			previousTimeScale = Time.timeScale;
			paused = true;
			Time.timeScale = 0;
		}

		if (paused)
			if (GUI.Button(new Rect(Screen.width*0.9f, Screen.height*0.05f, Screen.width*0.05f, Screen.height*0.05f), pauseOn, guiStyle))
		{
			Time.timeScale = previousTimeScale;
			paused = false;
		}
	}
}
