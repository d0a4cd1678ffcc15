/*
 * Runs the main menu scene: a carousel of six options shown three at a time and moved by buttons
 * or horizontal swipes, plus about, achievement, licence and help panels, a privacy prompt and
 * Escape handling. The byte currentMenu records which panel is open. Most handlers act only when
 * it holds their expected value, then swap panels with NGUITools.SetActive and set it anew. Many
 * transitions also call the Android activity's static ctx object to hide or show ads or the
 * plus-one button, or to sign in, submit scores and open leaderboards. Start must run first, since
 * it finds the panels and buttons the other methods use.
 */
using UnityEngine;

public class Controller_MainMenu : MonoBehaviour {
	
	GameObject button_Current;
	GameObject button_Prev;
	GameObject button_Next;
	
	GameObject gameObject_MainMenu;
	GameObject gameObject_AboutMenu;
	GameObject gameObject_AchieMenu;
	GameObject gameObject_LicenseMenu;
	GameObject gameObject_HelpMenu;
	GameObject gameObject_LoadMenu;
	UILabel achievementDetail;
	
	/// <summary>
	/// Values for currentMenu. Each panel handler compares against these, so a click meant for one
	/// panel does nothing while another is open.
	/// </summary>
	private const byte  MAIN_MENU        = 1;
	private const byte  ACHI_MENU		 = 2;
	private const byte  ABOUT_MENU		 = 3;
	private const byte  LICE_MENU		 = 4;
	private const byte	HELP_MENU		 = 5;
	private const byte  LOAD_MENU		 = 6;
	private const byte  EXIT_MENU		 = 7;
	private const byte  NONE			 = 99;
	
	/// <summary>
	/// Only record of the open panel; Update's Escape branch and Clicked_Back both dispatch on it.
	/// </summary>
	byte currentMenu;
	byte switchToMenu;
	/// <summary>
	/// 1-based index of the Lic_n child shown in the licence panel, held within 1..9 by the next
	/// and previous handlers.
	/// </summary>
	byte currentLicenceShow = 1;
	
	/// <summary>
	/// The carousel holds three neighbouring option numbers in 1..totalOptionButton, wrapping at
	/// the ends; it starts at 1,2,3, so option 2 (play) sits in the centre.
	/// </summary>
	byte totalOptionButton 	= 6;
	byte currentOptionButton= 2;
	byte prevOptionButton 	= 1;
	byte nextOptionButton 	= 3;

	/// <summary>
	/// Stamped from currentTime when a press starts and ends; MakeCalculation uses only the
	/// positions.
	/// </summary>
	float touch_StartTime,touch_EndTime;
	Vector2 touch_StartPos,touch_EndPos;
	float currentTime;
	/// <summary>
	/// Start overwrites this with 10% of the screen width before any swipe is measured.
	/// </summary>
	float touchThreshold_X = 0.05f * Screen.width;
	/// <summary>
	/// Read from Controller_AchieManager.GetLice() each time the licence panel opens; ShowLicence
	/// compares it with currentLicenceShow.
	/// </summary>
	int totalLicence = 1;
	public UISprite sound;
	public GameObject tickMark;
	bool is_login;
	/// <summary>
	/// Asks the Android activity whether the player is signed in, and submits only if so. The
	/// cached is_login is also read and written by FetchLeaderBoardData.
	/// </summary>
	void LeaderBoard_Submit_Score(int score )
	{
		using (AndroidJavaClass cls = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{

			using (AndroidJavaObject ctx = cls.GetStatic<AndroidJavaObject>("ctx")) {
	
				is_login = ctx.Call<bool>("isLogin");
			}
			}
		if(is_login){
				using (AndroidJavaClass cls = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
				{
		
				using (AndroidJavaObject ctx = cls.GetStatic<AndroidJavaObject>("ctx")) {
						
						ctx.Call("submitScoreOnGBoard", score,"Best Score");
				
					}
				}
				}
			
	}

	GameObject PrivacyPolicyPrompt;
	GameObject PrivacyScrollBar;
	void Start () {

		// GameObject.Find returns only active objects, so the prompt and its scroll bar are looked
		// up here, before Start hides the prompt further down.
		PrivacyPolicyPrompt = GameObject.Find("UI Root/privacy_policy_prompt");
		PrivacyScrollBar = GameObject.Find("UI Root/privacy_policy_prompt/Draggable/LagPosition/DragTilt/Panel/Quest Log/Scroll Bar");
		// On every visit to this scene, a stored high score is offered for submission; with no
		// saved key nothing is sent.
		if (PlayerPrefs.HasKey ("highScore"))
		{
			LeaderBoard_Submit_Score(PlayerPrefs.GetInt("highScore"));
		}
		// Sets the ad layout and then shows ads, each through its own lookup of the activity's ctx
		// object.
		using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
			{
				ctx.Call("setAdLayout",1,0);
				
			}
		}
		using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
			{
				ctx.Call("hideAds",false);
			}
		}

		
		
		// Global scene and state codes that other controllers read.
		Controller_StaticValues.currentLoadedScene = 4;
		Controller_StaticValues.currentGameState   = 5;
		gameObject_MainMenu 	= GameObject.Find("UI Root/MainMenu");
		gameObject_AboutMenu 	= GameObject.Find("UI Root/AboutMenu");
		gameObject_AchieMenu 	= GameObject.Find("UI Root/Achievment");
		gameObject_LicenseMenu	= GameObject.Find("UI Root/LicenseMenu");
		gameObject_HelpMenu		= GameObject.Find("UI Root/HelpMenu");
		gameObject_LoadMenu     = GameObject.Find("UI Root/LoadingMenu");
		// Found before the achievement panel is hidden below, for the same GameObject.Find reason
		// as the privacy prompt.
		achievementDetail = GameObject.Find("UI Root/Achievment/Detail").transform.GetComponent <UILabel >();
		touchThreshold_X = 0.1f * Screen.width;
		// The sub-panels are hidden only after all lookups under them are done; the main menu
		// stays active.
		NGUITools.SetActive(gameObject_AboutMenu,false);
		NGUITools.SetActive(gameObject_AchieMenu,false);
		NGUITools.SetActive(gameObject_LicenseMenu,false);
		NGUITools.SetActive(gameObject_HelpMenu,false);
		NGUITools.SetActive(gameObject_LoadMenu,false);
		NGUITools.SetActive(PrivacyPolicyPrompt,false);
		button_Current 			= GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Current");
		button_Prev				= GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Prev");
		button_Next				= GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Next");
		// ChangeTexture finds the Detail_n sprites by path under MainMenu, so it must run while
		// MainMenu is active and after the three buttons are found. With the starting values it
		// shows options 1, 2 and 3.
		ChangeTexture();

		currentMenu = MAIN_MENU;
		if(Controller_StaticValues.isSound==1) {
			sound.spriteName = "Sound On";
		}else{
			sound.spriteName = "no-sound";
		}


		// Sets the volume of the audio source on the shared Controller_StaticValues object.
		GameObject.Find ("Controller_StaticValues").audio.volume = 0.4f;

		// The tick mark mirrors the shared showTut flag, which Clicked_ShowTutorial toggles.
		if(Controller_StaticValues.showTut){
			NGUITools.SetActive(tickMark,true);
		}
		else{
			NGUITools.SetActive(tickMark,false);
		}
	}


	/// <summary>
	/// Ads are hidden while the prompt is open. Setting the scroll bar value to 0 reopens the text
	/// at its start each time.
	/// </summary>
	public void OnPrivacyClick()
	{
		using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))	{
			
			using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
			{
				
				
				ctx.Call("hideAds",true);
			}
		}

		NGUITools.SetActive(PrivacyPolicyPrompt,true);		
		PrivacyScrollBar.GetComponent <UIScrollBar>().value = 0;
	}
	/// <summary>
	/// Reverses OnPrivacyClick: ads shown again, prompt hidden.
	/// </summary>
	public void OnprivacyBackClick()
	{

		using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))	{
			
			using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
			{
				ctx.Call("hideAds",false);
			}
		}

		
		NGUITools.SetActive(PrivacyPolicyPrompt,false);	
	}
	
	void Update () 
	{
		// UpdateTime runs first so press stamps taken in InputHandler use this frame's clock.
		UpdateTime();
		InputHandler();
		if(Input.GetKeyDown(KeyCode.Escape))
		{	
			// An open privacy prompt takes precedence: Escape only closes it, whatever currentMenu
			// holds.
			if(NGUITools.GetActive(PrivacyPolicyPrompt))
			{
				using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))	{
					
					using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
					{
						ctx.Call("hideAds",false);
					}
				}
				NGUITools.SetActive(PrivacyPolicyPrompt,false);			
			}
			else if (currentMenu == MAIN_MENU)
			{	
				// Escape on the main menu enters EXIT_MENU. The menu is hidden, the shared flag
				// gamelogic_engine.is_show_prompt is raised and ads are hidden.
				currentMenu = EXIT_MENU;
				NGUITools.SetActive(gameObject_MainMenu,false);
				gamelogic_engine .is_show_prompt = true;

				using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))	{
					
					using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
					{
						ctx.Call("hideAds",true);
					}
				}
			}
			else if(currentMenu == EXIT_MENU)
			{
				// Trace: a second Escape in EXIT_MENU clears is_show_prompt and raises
				// is_active_menu. Later in this same Update the is_active_menu block shows the
				// main menu again, restores MAIN_MENU and calls GPlusTrue.
				currentMenu = MAIN_MENU;

				gamelogic_engine .is_show_prompt = false;
				gamelogic_engine .is_active_menu = true;

				using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))	{
					
					using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
					{
						ctx.Call("hideAds",false);
					}
				}
			}
			else if (currentMenu == ACHI_MENU)
			{	
				using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))	{
					
					using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
					{
						ctx.Call("hideAds",false);
					}
				}
				Clicked_Back();
			}
			else if (currentMenu == ABOUT_MENU)
			{	
				Clicked_Back();
			}
			else if (currentMenu == LICE_MENU)
			{	
				using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))	{
					
					using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
					{
						ctx.Call("hideAds",false);
					}
				}
				Clicked_Back();
			}
			else if (currentMenu == HELP_MENU)
			{	
				Clicked_Back();
			}
			
			
		}
		
		// Runs once per raise of the flag, because it clears the flag before restoring the main
		// menu. The flag is static on gamelogic_engine, so code outside this method can trigger
		// this too.
		if(gamelogic_engine .is_active_menu)
		{
			gamelogic_engine .is_active_menu = false;
			NGUITools.SetActive( gameObject_MainMenu,true);
			currentMenu = MAIN_MENU;
			GPlusTrue();
		}
		
	}
	

	/// <summary>
	/// GPlusTrue passes false to the activity's hideplusOneButton; GPlusFalse below passes true.
	/// </summary>
	void GPlusTrue()
	{
		using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))	{
			
			using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
			{
				ctx.Call("hideplusOneButton",false);
			}
		}
	}
	void GPlusFalse()
	{
		using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))	{
			
			using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
			{
				ctx.Call("hideplusOneButton",true);
			}
		}
	}
	void UpdateTime()
	{
		// Running clock since the scene started, used only to stamp presses.
		currentTime+=Time.deltaTime;
	}
	public void Clicked_Play()
	{
		// Moving to LOAD_MENU makes later carousel and back handlers ignore input. The wave values
		// are reset before the garage scene loads.
		if(currentMenu == MAIN_MENU)
		{
			NGUITools.SetActive(gameObject_MainMenu,false);
			NGUITools.SetActive(gameObject_LoadMenu,true);
			Controller_StaticValues.showTutOnce = true;
			currentMenu = LOAD_MENU;
			Controller_StaticValues.currentWave = 0;
			Controller_StaticValues.switchToWave = 1;
			// Invoke calls LoadGarage by name after 0.5 s, so renaming that method stops the scene
			// load.
			Invoke("LoadGarage",0.5f);
		}
	}

	void LoadGarage(){
		Application.LoadLevel("Scene_Garage");
	}

	public void Clicked_Facebook()
	{
		FetchLeaderBoardData();
	}
	/// <summary>
	/// Refreshes the cached is_login. Signed out, it starts the activity's sign-in; signed in, it
	/// asks for the leaderboards. It never does both in one call.
	/// </summary>
	void FetchLeaderBoardData()
	{
		using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			
			using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
			{
				
				is_login = ctx.Call<bool>("isLogin");
			}
		}

		if(!is_login){

			using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
			{

				using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
				{

						
						ctx.Call("onSignInButtonClicked");
				
				}
			}
		}
		else
		{

			using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
			{
	
				using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
				{
						ctx.Call("onShowLeaderboardsRequested");
				
				}
			}
		}
	}

	public void Clicked_Share()
	{	

		// Passes a fixed share text to the activity's ShareOption; the string it returns is
		// discarded.
		using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
		{
			
			using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
			{
				
					ctx.Call<string>("ShareOption"," check it out 'Extreme 3D Taxi Simulator' -https://play.google.com/store/apps/details?id=zalbezo.games.e3ts");
			}
		}
	}

	public void Clicked_ShowTutorial()
	{
		// Only acts in the help panel. Toggles showTut and saves it under the "showTut2" key as 1
		// or 0, keeping the tick mark in step.
		if(currentMenu == HELP_MENU)
		{
			if(Controller_StaticValues.showTut)
			{
				Controller_StaticValues.showTut = false;
				NGUITools.SetActive(tickMark,false);
				PlayerPrefs.SetInt("showTut2",0);
			}
			else
			{
				Controller_StaticValues.showTut = true;
				NGUITools.SetActive(tickMark,true);
				PlayerPrefs.SetInt("showTut2",1);
			}
		}
	}

	public void Clicked_CurrentButton()
	{
		if(currentMenu == MAIN_MENU)
		{
			// The centre button opens whichever option currentOptionButton holds: 1 about, 2 play,
			// 3 sound, 4 achievements, 5 licences, 6 help. Every case except sound also hides the
			// plus-one button.
			switch(currentOptionButton)	
			{
			case 1:Clicked_About();GPlusFalse();break;
			case 2:Clicked_Play();GPlusFalse();break;
			case 3:Clicked_Sound();break;
			case 4:Clicked_Achievment();GPlusFalse();break;
			// Licences hide ads here before Clicked_License, which hides them again itself.
			case 5:
			{
				using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))
					{
						
						using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
						{
							
							ctx.Call("hideAds",true);
						}
					}
				Clicked_License();GPlusFalse();break;
			}
			case 6:Clicked_Help();GPlusFalse();break;
			}
		}
	}
	
	public void Clicked_Achievment()
	{
		// Steps run in this order: hide ads, swap panels, set ACHI_MENU, reset the detail text,
		// then have Controller_AchieManager open its achievement view.
		if(currentMenu == MAIN_MENU)
		{
			Debug.Log ("Show Achievement");
			using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))	{
				
				using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
				{
					ctx.Call("hideAds",true);
				}
			}
			NGUITools.SetActive(gameObject_MainMenu,false);
			NGUITools.SetActive(gameObject_AchieMenu,true);
			currentMenu = ACHI_MENU;
			SetDefaultText_Achie();
			GameObject.Find("Controller_AchieManager").transform.GetComponent <Controller_AchieManager>().OpenAchie();
		}
	}
	public void Clicked_Sound()
	{
		// Not guarded by currentMenu. isSound flips between 1 and 0, stopping or playing the audio
		// on the Controller_StaticValues object.
		if(Controller_StaticValues.isSound == 1)
		{
			Controller_StaticValues.isSound = 0;
			Debug.Log("here");
			GameObject.Find("Controller_StaticValues").audio.Stop(); 
		}
		else
		{
			Debug.Log("here0");
			Controller_StaticValues.isSound = 1;
			GameObject.Find("Controller_StaticValues").audio.Play(); 
		}
		// The new isSound value is persisted through Controller_StaticValues before the sprites
		// are refreshed.
		GameObject.Find("Controller_StaticValues").GetComponent <Controller_StaticValues>().SetPrefab_isSound();
		if(Controller_StaticValues.isSound==1) {
			sound.spriteName = "Sound On";
		}else{
			sound.spriteName = "no-sound";
		}
		// The sound option can be in any of the three carousel slots, so all three sprites are
		// redrawn.
		ChangeTexture();
	}
	public void Clicked_License()
	{
		if(currentMenu == MAIN_MENU)
		{
			using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))	{
				
				using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
				{
					ctx.Call("hideAds",true);
				}
			}
			NGUITools.SetActive(gameObject_MainMenu,false);
			NGUITools.SetActive(gameObject_LicenseMenu,true);
			currentMenu = LICE_MENU;
			// Each opening restarts at licence 1 and rereads the total before drawing.
			currentLicenceShow = 1;
			totalLicence = GameObject.Find("Controller_AchieManager").transform.GetComponent <Controller_AchieManager>().GetLice();
			ShowLicence();
		}
	}
	public void Clicked_NextLicence()
	{
		if(currentMenu == LICE_MENU)
		{
			currentLicenceShow++;
			// The cap of 9 matches the Lic_1..Lic_9 children that ShowLicence walks.
			if(currentLicenceShow > 9)
			{
				currentLicenceShow = 9;
			}
			ShowLicence();
		}
	}
	public void Clicked_PrevLicence()
	{
		if(currentMenu == LICE_MENU)
		{
			currentLicenceShow--;
			// currentLicenceShow is a byte; from 1 the decrement gives 0, which is raised back to
			// 1.
			if(currentLicenceShow < 1)
			{
				currentLicenceShow = 1;
			}
			ShowLicence();
		}
	}
	/// <summary>
	/// Shows the child Lic_n for n equal to currentLicenceShow and hides the other eight. Each
	/// child is found by name on every call.
	/// </summary>
	void ShowLicence()
	{
		for(int i=1;i<10;i++)
		{
			if(currentLicenceShow == i)
			{
				NGUITools.SetActive(gameObject_LicenseMenu.transform.FindChild("Lic_"+i).gameObject,true);
				// The Background child of the shown licence is hidden only when currentLicenceShow
				// is within totalLicence. For example, with totalLicence 3, showing licence 4
				// leaves its Background as it was.
				if(totalLicence >= currentLicenceShow )
					NGUITools.SetActive(gameObject_LicenseMenu.transform.FindChild("Lic_"+i).transform.FindChild("Background").gameObject,false);
			}
			else 
			{
				NGUITools.SetActive(gameObject_LicenseMenu.transform.FindChild("Lic_"+i).gameObject,false);
			}
			
		}
	}
	public void Clicked_About()
	{
		if(currentMenu == MAIN_MENU)
		{
			NGUITools.SetActive(gameObject_MainMenu,false);
			NGUITools.SetActive(gameObject_AboutMenu,true);
			currentMenu = ABOUT_MENU;
		}
	}
	public void Clicked_Help()
	{
		if(currentMenu == MAIN_MENU)
		{
			NGUITools.SetActive(gameObject_MainMenu,false);
			NGUITools.SetActive(gameObject_HelpMenu,true);
			currentMenu = HELP_MENU;
		}
	}
	
	public void Clicked_Back()
	{
		// Sub-panels restore the plus-one button, then call their own back method. MAIN_MENU and
		// any other state, such as EXIT_MENU or LOAD_MENU, go to Clicked_Back_MainMenu.
		switch(currentMenu)
		{
		case MAIN_MENU		:Clicked_Back_MainMenu();break;
		case ACHI_MENU		:GPlusTrue();Clicked_Back_AchieMenu();break;
		case ABOUT_MENU		:GPlusTrue();Clicked_Back_AboutMenu();break;
		case LICE_MENU		:GPlusTrue();Clicked_Back_LiceMenu();break;
		case HELP_MENU		:GPlusTrue();Clicked_Back_HelpMenu();break;
		default 			:Clicked_Back_MainMenu();break;	
		}
	}
	public void Clicked_Back_MainMenu()
	{
		
	}
	/// <summary>
	/// Each back method below acts only in its own panel, and undoes its open handler: ads shown,
	/// panel swapped back to the main menu, state set to MAIN_MENU.
	/// </summary>
	public void Clicked_Back_AboutMenu()
	{
		if(currentMenu == ABOUT_MENU)
		{
			using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))	{
				
				using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
				{
					ctx.Call("hideAds",false);
				}
			}
			NGUITools.SetActive(gameObject_AboutMenu,false);
			NGUITools.SetActive(gameObject_MainMenu,true);
			currentMenu = MAIN_MENU;
		}
	}
	public void Clicked_Back_AchieMenu()
	{
		if(currentMenu == ACHI_MENU)
		{
			using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))	{
				
				using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
				{
					ctx.Call("hideAds",false);
				}
			}
			NGUITools.SetActive(gameObject_AchieMenu,false);
			NGUITools.SetActive(gameObject_MainMenu,true);
			currentMenu = MAIN_MENU;
		}
	}
	public void Clicked_Back_LiceMenu()
	{
		if(currentMenu == LICE_MENU)
		{
			using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))	{
				
				using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
				{
					ctx.Call("hideAds",false);
				}
			}
			NGUITools.SetActive(gameObject_LicenseMenu,false);
			NGUITools.SetActive(gameObject_MainMenu,true);
			currentMenu = MAIN_MENU;
		}
	}
	public void Clicked_Back_HelpMenu()
	{
		if(currentMenu == HELP_MENU)
		{
			using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.games.apps.main.MainPanelActivity"))	{
				
				using (AndroidJavaObject ctx = UnityPlayer.GetStatic<AndroidJavaObject>("ctx")) 
				{
					ctx.Call("hideAds",false);
				}
			}
			NGUITools.SetActive(gameObject_HelpMenu,false);
			NGUITools.SetActive(gameObject_MainMenu,true);
			currentMenu = MAIN_MENU;
		}
	}

	void SetDefaultText_Achie()
	{
		// Set each time the achievement panel opens, so an earlier detail text does not carry
		// over.
		achievementDetail.text = "Press Any Achievment to see details. ";
	}

	/// <summary>
	/// The sixteen Clicked_Achieve_n handlers only replace the detail label's text and do not check
	/// currentMenu.
	/// </summary>
	public void Clicked_Achieve_1()
	{
		achievementDetail.text = "SMART RIDER - Travel 1000 km";
	}
	public void Clicked_Achieve_2()
	{
		achievementDetail.text = "CRAZY RUNNER - Travel 10,000 km";
	}
	public void Clicked_Achieve_3()
	{
		achievementDetail.text = "AMAZING RUN - Travel 50,000 km";
	}
	public void Clicked_Achieve_4()
	{
		achievementDetail.text = "DOWNTOWN CHASER - Travel 1,00,000 km";
	}
	public void Clicked_Achieve_5()
	{
		achievementDetail.text = "LITTLE WRECKER - Make 50 Car Crashes";
	}
	public void Clicked_Achieve_6()
	{
		achievementDetail.text = "ROAD SLAMMER - Make 100 Car Crashes";
	}
	public void Clicked_Achieve_7()
	{
		achievementDetail.text = "DEMOLISHER - Make 500 Car Crashes";
	}
	public void Clicked_Achieve_8()
	{
		achievementDetail.text = "DOWNTOWN CRUSHER - Make 1000 Car Crashes";
	}
	public void Clicked_Achieve_9()
	{
		achievementDetail.text = "FIRST MEAT - Make 10 Successful Customer Drop.";
	}
	public void Clicked_Achieve_10()
	{
		achievementDetail.text = "TOWN TRAVELLER - Make 50 Successful Customer Drop.";
	}
	public void Clicked_Achieve_11()
	{
		achievementDetail.text = "PEOPLES' CHOICE - Make 500 Successful Customer Drop.";
	}
	public void Clicked_Achieve_12()
	{
		achievementDetail.text = "DOWNTOWN CHAUFFEUR - Make 1000 Successful Customer Drop.";
	}
	public void Clicked_Achieve_13()
	{
		achievementDetail.text = "LAUNCH 800 - Unlock 1st Engine";
	}
	public void Clicked_Achieve_14()
	{
		achievementDetail.text = "LATINO HEAT - Unlock 2nd Engine";
	}
	public void Clicked_Achieve_15()
	{
		achievementDetail.text = "BULL DOG - Unlock 3rd Engine";
	}
	public void Clicked_Achieve_16()
	{
		achievementDetail.text = "HOT STREAK - Unlock 4th Engine";
	}
	public void Clicked_Prev()
	{
		// Both carousel handlers are ignored outside the main menu; swipes reach them through
		// MakeCalculation.
		if(currentMenu == MAIN_MENU)
		{
			DecOption();
		}
	}
	public void Clicked_Next()
	{
		if(currentMenu == MAIN_MENU)
		{
			IncOption();
		}
	}

	void ChangeTexture()
	{
		// Maps option numbers to sprite names for the centre slot. Option 3 picks its sprite from
		// isSound. A number outside 1..6 leaves the sprite unchanged.
		switch(currentOptionButton)
		{
		case 1	:button_Current.transform.GetComponent<UISprite>().spriteName ="About us";break;
		case 2	:button_Current.transform.GetComponent<UISprite>().spriteName ="play";break;
		case 3	:
			{
			if(Controller_StaticValues.isSound==1){
				button_Current.transform.GetComponent<UISprite>().spriteName ="Sound On";
			}
			else{
				button_Current.transform.GetComponent<UISprite>().spriteName ="no-sound";
				}
			}break;
		case 4	:button_Current.transform.GetComponent<UISprite>().spriteName ="Achivement";break;
		case 5	:button_Current.transform.GetComponent<UISprite>().spriteName ="Licence";break;
		case 6	:button_Current.transform.GetComponent<UISprite>().spriteName ="Help";break;
		}
		
		// Enables only the Detail_n sprite that matches the centre option; the other five are
		// disabled.
		for(int i=1;i<7;i++)
		{
			if(currentOptionButton == i)
			{
				GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Current/Detail_"+i).transform.GetComponent<UISprite>().enabled = true;
			}
			else
			{
				GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Current/Detail_"+i).transform.GetComponent<UISprite>().enabled = false;						
			}
		}
		
		switch(prevOptionButton) 
		{
		case 1	:button_Prev.transform.GetComponent<UISprite>().spriteName ="About us";break;
		case 2	:button_Prev.transform.GetComponent<UISprite>().spriteName ="play";break;
		case 3	:
		{
			if(Controller_StaticValues.isSound==1){
				button_Prev.transform.GetComponent<UISprite>().spriteName ="Sound On";
			}
			else{
				button_Prev.transform.GetComponent<UISprite>().spriteName ="no-sound";
				}
		}break;
		case 4	:button_Prev.transform.GetComponent<UISprite>().spriteName ="Achivement";break;
		case 5	:button_Prev.transform.GetComponent<UISprite>().spriteName ="Licence";break;
		case 6	:button_Prev.transform.GetComponent<UISprite>().spriteName ="Help";break;
		}

		switch(nextOptionButton) 
		{
		case 1	:button_Next.transform.GetComponent<UISprite>().spriteName ="About us";break;
		case 2	:button_Next.transform.GetComponent<UISprite>().spriteName ="play";break;
		case 3	:
		{			
			if(Controller_StaticValues.isSound==1) {
				button_Next.transform.GetComponent<UISprite>().spriteName ="Sound On";
			}else{
				button_Next.transform.GetComponent<UISprite>().spriteName ="no-sound";
				}
		}break;
		case 4	:button_Next.transform.GetComponent<UISprite>().spriteName ="Achivement";break;
		case 5	:button_Next.transform.GetComponent<UISprite>().spriteName ="Licence";break;
		case 6	:button_Next.transform.GetComponent<UISprite>().spriteName ="Help";break;
		}

		// Replays the "Button" animation on the centre button after each redraw, including redraws
		// from Clicked_Sound.
		button_Current.animation.Play("Button");
	}
	void IncOption()
	{
		// Shifts the window one step forward, wrapping next from 6 to 1. For example 1,2,3 becomes
		// 2,3,4, and 5,6,1 becomes 6,1,2.
		prevOptionButton		= currentOptionButton;
		currentOptionButton		= nextOptionButton;
		nextOptionButton++;
		if(nextOptionButton>totalOptionButton)
		{
			nextOptionButton = 1;
		}
		ChangeTexture();
	}
	/// <summary>
	/// Mirror of IncOption, with prev wrapping from 1 to totalOptionButton. For example 1,2,3
	/// becomes 6,1,2. Both methods end by updating the sprites through ChangeTexture.
	/// </summary>
	void DecOption()
	{
		nextOptionButton		= currentOptionButton;
		currentOptionButton		= prevOptionButton;
		prevOptionButton--;
		if(prevOptionButton<1)
		{
			prevOptionButton = totalOptionButton;
		}
		ChangeTexture();
	}	
	
	void InputHandler()
	{
		if(Input.touchCount > 0 && Input.touchCount < 1)
		{
			Touch touch = Input.GetTouch(0);
			
			if(touch.phase == TouchPhase.Began)
			{
				touch_StartPos = touch.position;	
				touch_StartTime = currentTime;
			}
			else if(touch.phase == TouchPhase.Ended)
			{
				touch_EndPos = touch.position;
				touch_EndTime = currentTime;
				
				MakeCalculation();
			}
		}
		
		// A press of mouse button 0 records the start; its release records the end and evaluates
		// the swipe. Unity by default also reports a single touch as mouse button 0.
		if(Input.GetMouseButtonDown(0))
		{
			touch_StartPos = Input.mousePosition;	
			touch_StartTime = currentTime;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			touch_EndPos = Input.mousePosition;
			touch_EndTime = currentTime;
			
			MakeCalculation();
		}
		
	}	
	
	void MakeCalculation()
	{
		
		// Only the net displacement from press to release counts; a tap gives nearly zero and
		// changes nothing.
		Vector2 deltaPos = touch_EndPos - touch_StartPos;
		
		// A swipe counts only when its horizontal travel exceeds touchThreshold_X, 10% of screen
		// width after Start; on a 1080-pixel screen that is 108 pixels. A swipe to the left moves
		// forward and a swipe to the right moves back, on the main menu only. Vertical travel and
		// elapsed time are ignored.
		if(deltaPos.x < -touchThreshold_X  ||  deltaPos.x > touchThreshold_X )
		{
			if(deltaPos.x < -touchThreshold_X) 
			{
				Clicked_Next();
			}
			else  {
				Clicked_Prev();
			}					
		}
	}
	
	
}
