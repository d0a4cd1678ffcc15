// A plain stand-in of the game's Android activity, which fronts the ad, Google +1, Google Play Games sign-in and
// leaderboard, and share-sheet services. It reaches no service: it keeps the state that the calls change and prints
// one line a call. The player starts signed out, or signed in where the environment variable SIGNED_IN is 1.
using System;
using System.Collections.Generic;

namespace com.games.apps.main
{
	public class MainPanelActivity
	{
		public static MainPanelActivity ctx = new MainPanelActivity();

		public bool signedIn = Environment.GetEnvironmentVariable("SIGNED_IN") == "1";
		public int[] adLayout;
		public bool adsShown;
		public bool plusOneShown = true;
		public bool leaderboardShown;
		public Dictionary<string, int> scores = new Dictionary<string, int>();
		public string sharedText;

		static void Print(string call)
		{
			Console.WriteLine("MainPanelActivity: " + call);
		}

		public bool isLogin()
		{
			Print("isLogin() " + signedIn.ToString().ToLower());
			return signedIn;
		}

		public void submitScoreOnGBoard(int score, string leaderboard)
		{
			scores[leaderboard] = score;
			Print("submitScoreOnGBoard(" + score + ", " + leaderboard + ")");
		}

		public void setAdLayout(int first, int second)
		{
			adLayout = new[] { first, second };
			Print("setAdLayout(" + first + ", " + second + ")");
		}

		public void hideAds(bool hide)
		{
			adsShown = !hide;
			Print("hideAds(" + hide.ToString().ToLower() + ")");
		}

		public void hideplusOneButton(bool hide)
		{
			plusOneShown = !hide;
			Print("hideplusOneButton(" + hide.ToString().ToLower() + ")");
		}

		public void onSignInButtonClicked()
		{
			signedIn = true;
			Print("onSignInButtonClicked() signed in");
		}

		public void onShowLeaderboardsRequested()
		{
			leaderboardShown = true;
			Print("onShowLeaderboardsRequested() leaderboards shown");
		}

		public string ShareOption(string text)
		{
			sharedText = text;
			Print("ShareOption(" + text + ") share sheet opened");
			return text;
		}
	}
}
