/*
 * Checks the splash and menu scenes: first-run defaults, sound, the lives timer, the more-games
 * and exit pages, sign-in, the leaderboard and sharing. The more-games list and its images come
 * from a local HttpListener. Leaderboard rows are the tab-separated lines of ParseServer.txt in
 * the save folder, which the game both queries and writes. Work that finishes on another thread is
 * awaited with WaitFor before anything is asserted.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Parse;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SplashLoadsMenuAfterFourSeconds()
	{
		// The splash lasts 4 s: it is still showing at 3.9 s and Menu has loaded by 4.1 s.
		Run("wait 3.9");
		Assert.Equal("Splash", Scene);
		Run("wait 0.2");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void FirstRunWritesDefaultsOnceAndALaterStartKeepsChanges()
	{
		// The first run writes Level 1, 20 gems and 4 lives, sets every timer to the load time,
		// sets training to 0 and turns sound and music on.
		Run("load Menu");
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal(20, PlayerPrefs.GetInt("Gems"));
		Assert.Equal(4, PlayerPrefs.GetInt("CurrentLives"));
		foreach (string timer in new[] { "FreeLoot", "DailyLoot", "Training", "FreePower", "FreeCoins", "FreeGems", "DailyChallenge" })
			Assert.InRange((DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString(timer + "NextTime"))).TotalSeconds, 0, 5);
		Assert.Equal(0, PlayerPrefs.GetInt("NoOfTraining"));
		Assert.Equal("ON", PlayerPrefs.GetString("Sound"));
		Assert.Equal("ON", PlayerPrefs.GetString("Music"));

		PlayerPrefs.SetInt("Gems", 7);
		// Starting again over the same save keeps the changed gem count, and the value is stored
		// in PlayerPrefs.txt.
		Program.Start(save);
		Run("load Menu");
		Assert.Equal(7, PlayerPrefs.GetInt("Gems"));
		Assert.Contains("Gems=7", File.ReadAllText(Path.Combine(save, "PlayerPrefs.txt")));
	}

	[Fact]
	public void SoundButtonStartsOnFromTheFirstRunAndFlipsSoundTextureAndVolume()
	{
		Run("load Menu");
		Assert.Equal("soundOn", Get<GUITexture>("SoundOnOff").texture.name);
		Assert.Equal(1, AudioListener.volume);
		// A click at 40, 700 flips the Sound pref, the button texture and AudioListener.volume
		// between 0 and 1.
		Run("click 40 700");
		Assert.Equal("OFF", PlayerPrefs.GetString("Sound"));
		Assert.Equal("soundOff", Get<GUITexture>("SoundOnOff").texture.name);
		Assert.Equal(0, AudioListener.volume);
		Run("click 40 700");
		Assert.Equal("ON", PlayerPrefs.GetString("Sound"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void LivesTimerCountsDownHalfAnHourAfterFifteenSeconds()
	{
		Run("load Menu");
		// The lives refill time is set 30 minutes ahead; after 16.1 s the label reads between
		// 29:40 and 29:59.
		Assert.InRange((Convert.ToDateTime(PlayerPrefs.GetString("CurrentLive")) - DateTime.Now).TotalMinutes, 29.9, 30);
		Run("wait 16.1");
		Assert.Matches("^29:[45][0-9]$", Get<GUIText>("LivesTimer").text);
	}

	[Fact]
	public void MoreGamesComeFromTheServerAndTheExitPageOpensItsLinks()
	{
		HttpListener server = new HttpListener();
		// The port comes from the process id, which spreads test processes over ports 18000 to
		// 18999.
		int port = 18000 + Environment.ProcessId % 1000;
		server.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.Start();
		// The list holds six entries, mg1 to mg6, with mg2 carrying this game's id, and noOfMg is
		// 2 on the samuraicreed node.
		string xml = "<GameName>" + string.Concat(Enumerable.Range(1, 6).Select(i =>
			"<mg" + i + " appName=\"Game " + i + "\" appId=\"" + (i == 2 ? "swordgame" : "app" + i) + "\" comId=\"com.maker.\"/>")) +
			"<samuraicreed noOfMg=\"2\"/></GameName>";
		byte[] png = new Texture2D(2, 2).EncodeToPNG();
		Thread serving = new Thread(() =>
		{
			try
			{
				while (server.IsListening)
				{
					HttpListenerContext c = server.GetContext();
					// Paths ending in .xml get the list, and every other path gets a 2×2 PNG.
					byte[] body = c.Request.Url.AbsolutePath.EndsWith(".xml") ? Encoding.UTF8.GetBytes(xml) : png;
					c.Response.OutputStream.Write(body, 0, body.Length);
					c.Response.Close();
				}
			}
			catch (HttpListenerException) { }
		});
		serving.Start();
		Environment.SetEnvironmentVariable("MOREGAMES_LIST_URL", "http://127.0.0.1:" + port + "/list.xml");
		Environment.SetEnvironmentVariable("MOREGAMES_IMAGE_URL", "http://127.0.0.1:" + port + "/img/");
		try
		{
			Program.Start(save);
			Run("load Menu", "press MoreGame OpenMoreGame", "wait 2.1");
			// The server is stopped after 2.1 s, so the later steps rely only on what was already
			// fetched.
			server.Stop();
			// The WWW texture is named after the last URL segment, so app1.jpg means the image URL
			// ended in app1.jpg; slots 1 and 2 show app1 and app6, and there is no third slot.
			Assert.Equal("app1.jpg", Get<GUITexture>("MoreGame1").texture.name);
			Assert.Equal("app6.jpg", Get<GUITexture>("MoreGame2").texture.name);
			Assert.Equal(new Rect(140.8f, 200, 400, 400).ToString(), Get<GUITexture>("MoreGame1").GetScreenRect().ToString());
			Assert.Null(Obj("MoreGame3"));
			Assert.False(Get<GUITexture>("NoConnection").enabled);

			// A click inside MoreGame1's rect opens its store link, and the click at 1160, 714
			// closes the page.
			Run("click 300 300");
			Assert.Contains("OpenURL: market://details?id=com.maker.app1", Printed);
			Run("click 1160 714");
			Assert.Null(Obj("MoreGamePage"));

			Run("press MoreGame ShowExitByOther");
			Assert.Equal("app1.jpg", Get<GUITexture>("ExitPromo").texture.name);
			Run("click 100 80", "click 600 60");
			Assert.Contains("OpenURL: market://details?id=com.example.swordgame", Printed);
			// app1's link has been opened twice, once from the page and once from the exit promo
			// at 100, 80, while 600, 60 opens this game's own link.
			Assert.Equal(2, Printed.Split("OpenURL: market://details?id=com.maker.app1").Length - 1);
			// The click at 850, 260 closes the exit page, and 400, 260 quits.
			Run("click 850 260");
			Assert.Null(Obj("ExitPage"));
			Run("press MoreGame ShowExitByOther", "click 400 260");
			Assert.Contains("Application.Quit", Printed);
		}
		finally
		{
			// GameTest sets the list URL again for each test but never sets the image URL, so the
			// image URL is cleared here.
			if (server.IsListening) server.Stop();
			Environment.SetEnvironmentVariable("MOREGAMES_IMAGE_URL", null);
		}
	}

	[Fact]
	public void WithTheServerDownTheNoConnectionArtShowsAndTheExitPageHidesThePromo()
	{
		// The list URL points at port 9, so the fetch fails: the no-connection art shows and the
		// exit page keeps its yes button without a promo.
		Run("load Menu", "press MoreGame OpenMoreGame");
		Assert.True(Get<GUITexture>("NoConnection").enabled);
		Run("press MoreGame ShowExitByOther");
		Assert.NotNull(Obj("ExitYes"));
		Assert.Null(Obj("ExitPromo"));
		Assert.Null(Obj("ExitPlayNow"));
	}

	[Fact]
	public void SignInButtonsSignInThenOut()
	{
		// Each sign-in button toggles, signing in on one click and out on the next, and its
		// texture changes to match.
		Run("load Menu", "click 50 500");
		Assert.Contains("JFacebook: SignIn", Printed);
		Assert.Contains("JGoogleAnalytics: SendView Facebook Page", Printed);
		Assert.Equal("fbSignOut", Get<GUITexture>("SignInFacebook").texture.name);
		Run("click 50 500");
		Assert.Contains("JFacebook: SignOut", Printed);
		Assert.Equal("fbSignIn", Get<GUITexture>("SignInFacebook").texture.name);

		Run("click 50 380");
		Assert.Contains("JGameServices: SignIn", Printed);
		Assert.Contains("JGoogleAnalytics: SendView Google Sign Page", Printed);
		Assert.Equal("googleSignOut", Get<GUITexture>("SignInGoogle").texture.name);
		Run("click 50 380");
		Assert.Equal("googleSignIn", Get<GUITexture>("SignInGoogle").texture.name);
	}

	[Fact]
	public void LeaderboardShowsTopThreeAndRankAndUploadsTheBestScore()
	{
		string rows = Path.Combine(save, "ParseServer.txt");
		// Each row holds the table name and then tab-separated field=value pairs.
		File.WriteAllLines(rows, new[] {
			"LeaderboardTJ\tScore=50\tplayerName=bob",
			"LeaderboardTJ\tScore=30\tplayerName=averyverylongname",
			"LeaderboardTJ\tScore=10\tplayerName=carol",
			"LeaderboardTJ\tScore=5\tplayerName=alice" });
		PlayerPrefs.SetInt("Score", 40);
		// alice's stored 5 is below her local best of 40, so her row is updated in place and the
		// count stays at 4; her rank of 4 comes from the rows before the upload.
		ParseUser.LogInAs("alice");
		Run("load Menu");
		WaitFor(() => Text("YourRank") != "" && Text("Rankers").StartsWith("\n") && File.ReadAllText(rows).Contains("Score=40"));
		// Names longer than nine characters are cut to nine and given "--", so averyverylongname
		// becomes averyvery--.
		Assert.Equal("\n1. bob\n2. averyvery--\n3. carol", Text("Rankers"));
		Assert.Equal("\n  : 50\n  : 30\n  : 10", Text("RankScores"));
		Assert.Equal("Your Rank is 4", Text("YourRank"));
		Assert.Equal(4, File.ReadAllLines(rows).Length);
		Assert.Contains("LeaderboardTJ\tScore=40\tplayerName=alice", File.ReadAllLines(rows));

		// dave has no row, so one is added at the end, making 5 rows.
		ParseUser.LogInAs("dave");
		Run("load Menu");
		WaitFor(() => File.ReadAllLines(rows).Length == 5);
		Assert.Equal("LeaderboardTJ\tScore=40\tplayerName=dave", File.ReadAllLines(rows)[4]);
	}

	[Fact]
	public void LeaderboardFindsTheOwnRowPastTheFirstPageAndShowsAnEmptyOrFailedQuery()
	{
		string rows = Path.Combine(save, "ParseServer.txt");
		ParseUser.LogInAs("alice");
		Run("load Menu");
		// With no rows file the query fails and shows the connection message, and the file exists
		// once the upload has run.
		WaitFor(() => Text("Rankers") == "Check Internet\nConnection" && File.Exists(rows));
		Assert.Equal("Check Internet\nConnection", Text("Rankers"));

		// 100 higher scores fill the first page, so alice's row, the 101st, is found only by
		// reading past that page, and it is updated where it stands.
		File.WriteAllLines(rows, Enumerable.Range(0, 100).Select(i => "LeaderboardTJ\tScore=" + (100 + i) + "\tplayerName=p" + i)
			.Append("LeaderboardTJ\tScore=5\tplayerName=alice"));
		PlayerPrefs.SetInt("Score", 40);
		Run("load Menu");
		WaitFor(() => File.ReadAllText(rows).Contains("Score=40") && Printed.Contains("Going To CompleteTrue"));
		Assert.Equal(101, File.ReadAllLines(rows).Length);
		Assert.Equal("LeaderboardTJ\tScore=40\tplayerName=alice", File.ReadAllLines(rows)[100]);

		// A row the server can't read makes every query fail.
		File.WriteAllText(rows, "LeaderboardTJ\tbroken\n");
		Run("load Menu");
		WaitFor(() => Text("Rankers") == "Check Internet\nConnection");
		Assert.Equal("Check Internet\nConnection", Text("Rankers"));
	}

	[Fact]
	public void LeaderboardWithNobodySignedInSaysSo()
	{
		Run("load Menu");
		// With nobody signed in, the leaderboard shows a login message instead of querying.
		Assert.Equal("Your Are Not Login", Text("Rankers"));
	}

	[Fact]
	public void ShareWritesScreenPngsAndCallsAndroidShare()
	{
		Run("load Menu");
		// Loading Menu writes one screenshot PNG, whose first byte, 0x89, begins the PNG
		// signature, and calls the Android share.
		string[] pngs = Directory.GetFiles(save, "*.png");
		Assert.Single(pngs);
		Assert.Equal(0x89, File.ReadAllBytes(pngs[0])[0]);
		Assert.Contains("MainActivity.ShareMeClick", Printed);
		File.Delete(pngs[0]);
		// ShareScreenshot writes a new PNG and sends it through an Intent as EXTRA_STREAM.
		Run("press WhatsUpShare ShareScreenshot");
		Assert.Single(Directory.GetFiles(save, "*.png"));
		Assert.Contains("android.content.Intent.putExtra(EXTRA_STREAM", Printed);
		Assert.Contains("currentActivity.startActivity(android.content.Intent)", Printed);
	}

	[Fact]
	public void UiSizersScaleWithTheScreen()
	{
		// At 1920×1200 the sizers give a font size of 80, a 192×96 texture inset, a close button
		// 108 wide and sorting order 5.
		Engine.SetScreen(1920, 1200);
		Run("load Menu");
		Assert.Equal(80, Get<GUIText>("SelfTextSizer").fontSize);
		Assert.Equal(80, Get<GUIText>("SelfGuitTextSizer").fontSize);
		Rect sized = Get<GUITexture>("SelfTextureSizer").pixelInset;
		Assert.Equal((192f, 96f), (sized.width, sized.height));
		Assert.Equal(108, Obj("MoreGame").transform.Find("MoreGamePage").Find("MoreGameClose").GetComponent<GUITexture>().pixelInset.width, 3);
		Assert.Equal(5, Get<Renderer>("SortingHandler").sortingOrder);
		Assert.NotNull(Obj("ScrollView"));
	}
}
