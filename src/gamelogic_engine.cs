using UnityEngine;

/// <summary>
/// The exit prompt of the back key. Controller_MainMenu sets is_show_prompt to raise it, and reads is_active_menu
/// once to bring the main menu back.
/// </summary>
public class gamelogic_engine : MonoBehaviour {

	public static bool is_show_prompt;
	public static bool is_active_menu;

	GameObject exitPrompt;

	/// <summary>
	/// The prompt is looked up before it is hidden, because GameObject.Find does not return inactive objects.
	/// </summary>
	void Start () {
		exitPrompt = GameObject.Find("UI Root/ExitPrompt");
		is_show_prompt = false;
		is_active_menu = false;
		NGUITools.SetActive(exitPrompt,false);
	}

	void Update () {
		NGUITools.SetActive(exitPrompt,is_show_prompt);
	}

	public void Clicked_Yes()
	{
		Application.Quit();
	}

	// Does what the back key does on the prompt.
	public void Clicked_No()
	{
		is_show_prompt = false;
		is_active_menu = true;
		using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))	{
			
			using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
			{
				ctx.Call("hideAds",false);
			}
		}
	}
}
