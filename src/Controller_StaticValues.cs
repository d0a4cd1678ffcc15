using UnityEngine;

/// <summary>
/// Values that the scenes share, and the menu music on this object's AudioSource. Awake loads the saved settings
/// before any Start reads them.
/// </summary>
public class Controller_StaticValues : MonoBehaviour {

	public static int currentLoadedScene;
	public static int currentGameState;
	public static int currentWave;
	public static int switchToWave;
	public static int isSound;
	public static bool showTut;
	public static bool showTutOnce;

	void Awake () {
		isSound	= PlayerPrefs.GetInt("isSound",1);
		// Clicked_ShowTutorial saves 1 for on and 0 for off.
		showTut	= PlayerPrefs.GetInt("showTut2",1) == 1;
		if(isSound == 1)
		{
			gameObject.audio.Play();
		}
	}

	public void SetPrefab_isSound()
	{
		PlayerPrefs.SetInt("isSound",isSound);
	}
}
