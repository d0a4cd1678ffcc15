/*
 * Each test writes the saved values to PlayerPrefs.txt and sets SIGNED_IN, builds a fresh menu
 * scene through MenuScene.Build, then sends host commands through Program.Run. Results are read
 * back from the scene with GameObject.Find, from the MainPanelActivity instance, from the prefs
 * file and from the static fields of Controller_StaticValues. The console output of each step is
 * captured into a string, so assertions can look for the lines that the engine and the activity
 * print. Every test calls Launch first, because Launch resets the engine and replaces the
 * activity.
 */
using System;
using System.IO;
using System.Linq;
using com.games.apps.main;
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as a phone would, from the saved values given, in the scene that example/ builds,
// and drives it with the host's commands.
public class MenuTests
{
	/// <summary>
	/// The trailing space lets MENU plus a method name form a command for the default case of
	/// Program.Run: the object's name, then the method.
	/// </summary>
	const string MENU = "Controller_MainMenu ";

	/// <summary>
	/// This is read on each use, because Launch replaces ctx with a new instance.
	/// </summary>
	static MainPanelActivity Activity { get { return MainPanelActivity.ctx; } }
	static AudioSource Music { get { return GameObject.Find("Controller_StaticValues").audio; } }

	static void Launch(string prefs = "", bool signedIn = false)
	{
		// The text becomes the file as it is, for example "Achieve_3=1\nAchieve_5=0". An empty
		// string leaves no keys, so every GetInt returns its default.
		File.WriteAllText("PlayerPrefs.txt", prefs);
		// This must be set before the activity is constructed, because its signedIn field reads
		// the variable at that moment; null removes the variable.
		Environment.SetEnvironmentVariable("SIGNED_IN", signedIn ? "1" : null);
		MainPanelActivity.ctx = new MainPanelActivity();
		Capture(MenuScene.Build);
	}

	static string Run(params string[] commands)
	{
		return Capture(() => { foreach (string command in commands) Program.Run(command); });
	}

	static string Capture(Action action)
	{
		// Output stays redirected to this writer until the next Capture replaces it.
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		action();
		return output.ToString();
	}

	static bool Shown(string path)
	{
		// This is true only when the object and all its ancestors are active, because Find skips
		// inactive objects.
		return GameObject.Find("UI Root/" + path) != null;
	}

	static string Carousel()
	{
		// These are the sprite names of the three carousel buttons, left to right; as built, it
		// gives "About us, play, Sound On".
		return string.Join(", ", new[] { "Prev", "Current", "Next" }.Select(button =>
			GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_" + button).GetComponent<UISprite>().spriteName));
	}

	[Fact]
	public void StartShowsTheMainMenuWithAdsAndMusic()
	{
		Launch();
		Assert.True(Shown("MainMenu"));
		foreach (string menu in new[] { "AboutMenu", "Achievment", "LicenseMenu", "HelpMenu", "LoadingMenu", "privacy_policy_prompt", "ExitPrompt" })
			Assert.False(Shown(menu));
		Assert.Equal(new[] { 1, 0 }, Activity.adLayout);
		Assert.True(Activity.adsShown);
		Assert.True(Music.isPlaying);
		Assert.Equal(0.4f, Music.volume);
		Assert.Equal("About us, play, Sound On", Carousel());
	}

	static string Message(string sprite)
	{
		return GameObject.Find("UI Root/MessageCentre/Sprite_" + sprite + "Message/message").GetComponent<UILabel>().text;
	}

	[Fact]
	public void ShowMidAndLowerMessageSetTheirOwnLabelAndPlayTheirAnimation()
	{
		Launch();
		string output = Run("Controller_Message ShowMidMessage Hi");
		Assert.Equal("Hi", Message("Mid"));
		// The lower label's text was never set, so it is still null.
		Assert.Null(Message("Lower"));
		Assert.Contains("Sprite_MidMessage: animation showMidMessage plays", output);
		output = Run("Controller_Message ShowLowerMessage Hello there");
		Assert.Equal("Hello there", Message("Lower"));
		Assert.Equal("Hi", Message("Mid"));
		Assert.Contains("Sprite_LowerMessage: animation showLowerMessage plays", output);
	}

	[Fact]
	public void SoundToggleIsSavedAndHoldsAtTheNextStart()
	{
		Launch();
		Run(MENU + "Clicked_Sound");
		Assert.False(Music.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt("isSound"));
		Assert.Equal("About us, play, no-sound", Carousel());
		// Relaunching with the file's own content rebuilds the scene and the activity but keeps
		// the saved values, as a restart would.
		Launch(File.ReadAllText("PlayerPrefs.txt"));
		Assert.False(Music.isPlaying);
		Assert.Equal("no-sound", GameObject.Find("UI Root/MainMenu/Sound").GetComponent<UISprite>().spriteName);
		Assert.Equal("About us, play, no-sound", Carousel());
		Run(MENU + "Clicked_Sound");
		Assert.True(Music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("isSound"));
		Assert.Equal("About us, play, Sound On", Carousel());
	}

	[Fact]
	public void TutorialToggleWorksInHelpOnlyAndHoldsAtTheNextStart()
	{
		Launch();
		Run(MENU + "Clicked_ShowTutorial");
		// Outside Help, the toggle is expected to save nothing.
		Assert.False(PlayerPrefs.HasKey("showTut2"));
		Run(MENU + "Clicked_Help");
		Assert.True(Shown("HelpMenu/TickMark"));
		Run(MENU + "Clicked_ShowTutorial");
		Assert.False(Shown("HelpMenu/TickMark"));
		Launch(File.ReadAllText("PlayerPrefs.txt"));
		Run(MENU + "Clicked_Help");
		Assert.False(Shown("HelpMenu/TickMark"));
		Run(MENU + "Clicked_ShowTutorial");
		Assert.True(Shown("HelpMenu/TickMark"));
		Assert.Equal(1, PlayerPrefs.GetInt("showTut2"));
	}

	[Fact]
	public void PlayShowsTheLoadingScreenThenLoadsTheGarageKeepingTheStaticValues()
	{
		Launch();
		Run(MENU + "Clicked_Play");
		Assert.True(Shown("LoadingMenu"));
		Assert.False(Shown("MainMenu"));
		// Together, the two waits expect the load after more than 0.4 s and within 0.6 s of game
		// time.
		Assert.DoesNotContain("LoadLevel", Run("wait 0.4"));
		Assert.Contains("Application.LoadLevel Scene_Garage", Run("wait 0.2"));
		// LoadLevel drops every root not marked as kept on load, which leaves only the static
		// values object.
		Assert.Equal(new[] { "Controller_StaticValues" }, Engine.roots.Select(root => root.name));
		Assert.True(Music.isPlaying);
		Assert.Equal(0, Controller_StaticValues.currentWave);
		Assert.Equal(1, Controller_StaticValues.switchToWave);
		Assert.True(Controller_StaticValues.showTutOnce);
	}

	[Fact]
	public void BackKeyRaisesTheExitPromptThatNoOrBackDismissesAndYesQuits()
	{
		Launch();
		// The same round runs twice: once dismissed by the No button and once by the back key.
		foreach (string answer in new[] { "gamelogic_engine Clicked_No", "key Escape" })
		{
			Run("key Escape");
			Assert.True(Shown("ExitPrompt"));
			Assert.False(Shown("MainMenu"));
			Assert.False(Activity.adsShown);
			Assert.Contains("hideplusOneButton(false)", Run(answer));
			Assert.False(Shown("ExitPrompt"));
			Assert.True(Shown("MainMenu"));
			Assert.True(Activity.adsShown);
		}
		// Main rebuilds the scene and reads these lines. Clicked_Yes sets hasQuit, so the loop
		// stops before "show" and the quit line is the last output.
		Console.SetIn(new StringReader("key Escape\ngamelogic_engine Clicked_Yes\nshow\n"));
		Assert.EndsWith("Application.Quit" + Environment.NewLine, Capture(Program.Main));
	}

	[Fact]
	public void AchievementsShowWhatIsEarned()
	{
		// Achieve_5 is saved but not as 1, so only entry 3 counts as earned.
		Launch("Achieve_3=1\nAchieve_5=0");
		Run(MENU + "Clicked_Achievment");
		Assert.False(Activity.adsShown);
		UILabel detail = GameObject.Find("UI Root/Achievment/Detail").GetComponent<UILabel>();
		Assert.Equal("Press Any Achievment to see details. ", detail.text);
		for (int i = 1; i <= 16; i++)
			Assert.Equal(i != 3, Shown("Achievment/Achieve_" + i + "/Background"));
		Run(MENU + "Clicked_Achieve_16");
		Assert.StartsWith("HOT STREAK", detail.text);
	}

	static int LicencePage()
	{
		// Single throws unless exactly one page is active, so this also checks that the pages hide
		// one another.
		return Enumerable.Range(1, 9).Single(i => Shown("LicenseMenu/Lic_" + i));
	}

	[Fact]
	public void LicencePagesStopAtBothEndsAndShowWhatIsEarned()
	{
		Launch("totalLicence=3");
		Run(MENU + "Clicked_License");
		Assert.False(Activity.adsShown);
		Assert.Equal(1, LicencePage());
		// Going up to 10 presses Next once on page 9, which must stay there; pages above
		// totalLicence 3 keep their Background.
		for (int page = 2; page <= 10; page++)
		{
			Run(MENU + "Clicked_NextLicence");
			Assert.Equal(Math.Min(page, 9), LicencePage());
			Assert.Equal(page > 3, Shown("LicenseMenu/Lic_" + LicencePage() + "/Background"));
		}
		// Going down to 0 presses Prev once on page 1, which must stay there.
		for (int page = 8; page >= 0; page--)
		{
			Run(MENU + "Clicked_PrevLicence");
			Assert.Equal(Math.Max(page, 1), LicencePage());
		}
		// With no saved licences, GetLice falls back to 1, so page 2 is locked.
		Launch();
		Run(MENU + "Clicked_License", MENU + "Clicked_NextLicence");
		Assert.True(Shown("LicenseMenu/Lic_2/Background"));
	}

	[Fact]
	public void CarouselTurnsItsSpritesAndOpensTheCentreOption()
	{
		Launch();
		string output = Run(MENU + "Clicked_Next");
		Assert.Equal("play, Sound On, Achivement", Carousel());
		for (int i = 1; i <= 6; i++)
			Assert.Equal(i == 3, GameObject.Find("UI Root/MainMenu/Butons_MainMenu/Button_Current/Detail_" + i).GetComponent<UISprite>().enabled);
		Assert.Contains("Button_Current: animation Button plays", output);
		// After the turn, the sound option sits in the centre, so the centre button toggles sound
		// and isSound drops to 0.
		Run(MENU + "Clicked_CurrentButton");
		Assert.Equal(0, Controller_StaticValues.isSound);
	}

	[Fact]
	public void CarouselWrapsBothWaysAndSwipesPastTheThresholdOnTheMainMenuOnly()
	{
		Launch();
		Run(MENU + "Clicked_Prev");
		Assert.Equal("Help, About us, play", Carousel());
		// Each 300-pixel swipe is expected to turn the carousel one step, here five steps on from
		// the state after Clicked_Prev.
		Run("swipe -300", "swipe -300", "swipe -300", "swipe -300", "swipe -300");
		Assert.Equal("Licence, Help, About us", Carousel());
		Run("swipe 300");
		Assert.Equal("Achivement, Licence, Help", Carousel());
		// Swipes of 100 pixels stay under the threshold, and a swipe while About is open must not
		// turn the carousel, so it ends unchanged.
		Run("swipe 100", "swipe -100", MENU + "Clicked_About", "swipe -300", MENU + "Clicked_Back");
		Assert.Equal("Achivement, Licence, Help", Carousel());
	}

	[Fact]
	public void SavedBestScoreGoesToTheLeaderboardOnlyWhenSignedIn()
	{
		// A saved highScore is expected to be submitted only when signed in; without a saved
		// score, nothing is sent, even when signed in.
		Launch("highScore=420", signedIn: true);
		Assert.Equal(420, Activity.scores["Best Score"]);
		Launch("highScore=420");
		Assert.Empty(Activity.scores);
		Launch("", signedIn: true);
		Assert.Empty(Activity.scores);
	}

	[Fact]
	public void LeaderboardButtonAsksToSignInThenOpensTheLeaderboards()
	{
		Launch();
		// The first press only signs in; the leaderboard is expected on the second press.
		Run(MENU + "Clicked_Facebook");
		Assert.True(Activity.signedIn);
		Assert.False(Activity.leaderboardShown);
		Run(MENU + "Clicked_Facebook");
		Assert.True(Activity.leaderboardShown);
	}

	[Fact]
	public void ShareHandsTheStoreLinkToTheShareSheet()
	{
		Launch();
		Run(MENU + "Clicked_Share");
		Assert.Contains("https://play.google.com/store/apps/details?id=", Activity.sharedText);
	}

	[Fact]
	public void PrivacyPanelOpensAtTheTopAndClosesByButtonOrBackKey()
	{
		Launch();
		foreach (string close in new[] { MENU + "OnprivacyBackClick", "key Escape" })
		{
			Run(MENU + "OnPrivacyClick");
			UIScrollBar scrollBar = GameObject.Find("UI Root/privacy_policy_prompt/Draggable/LagPosition/DragTilt/Panel/Quest Log/Scroll Bar").GetComponent<UIScrollBar>();
			// On the second round the bar was left at 0.7, so this checks that opening the panel
			// resets it to the top.
			Assert.Equal(0, scrollBar.value);
			Assert.False(Activity.adsShown);
			scrollBar.value = 0.7f;
			Run(close);
			Assert.False(Shown("privacy_policy_prompt"));
			Assert.True(Activity.adsShown);
			Assert.True(Shown("MainMenu"));
			Assert.False(Shown("ExitPrompt"));
		}
	}

	[Fact]
	public void AboutAndHelpOpenFromTheCentreAndReturn()
	{
		Launch();
		// One step back puts About in the centre, and a second step puts Help there.
		Run(MENU + "Clicked_Prev", MENU + "Clicked_CurrentButton");
		Assert.True(Shown("AboutMenu"));
		Assert.False(Shown("MainMenu"));
		Assert.False(Activity.plusOneShown);
		Run(MENU + "Clicked_Back");
		Assert.False(Shown("AboutMenu"));
		Assert.True(Shown("MainMenu"));
		Assert.True(Activity.plusOneShown);
		Run(MENU + "Clicked_Prev", MENU + "Clicked_CurrentButton");
		Assert.True(Shown("HelpMenu"));
		Run("key Escape");
		Assert.False(Shown("HelpMenu"));
		Assert.True(Shown("MainMenu"));
	}

	[Fact]
	public void BackButtonReturnsFromEverySubMenuAndDoesNothingOnTheMainMenu()
	{
		Launch();
		foreach (string menu in new[] { "About:AboutMenu", "Achievment:Achievment", "License:LicenseMenu", "Help:HelpMenu" })
		{
			string[] names = menu.Split(':');
			Run(MENU + "Clicked_" + names[0]);
			Assert.True(Shown(names[1]));
			Run(MENU + "Clicked_Back");
			Assert.False(Shown(names[1]));
			Assert.True(Shown("MainMenu"));
			Assert.True(Activity.adsShown);
		}
		// Back on the main menu is expected to print nothing at all, neither a call nor an
		// animation.
		Assert.Empty(Run(MENU + "Clicked_Back"));
		Assert.True(Shown("MainMenu"));
	}
}
