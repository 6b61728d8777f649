/*
 * Drives the level scenes with text commands passed to Program.Run, then checks the results by
 * object name, PlayerPrefs values and the console output that GameTest captures. Each test starts
 * from the fresh save and reset engine that GameTest builds, and sets any PlayerPrefs it needs
 * before loading a scene. Timed behaviour is checked with pairs of waits that fall just before and
 * just after a deadline, so the wait lengths are part of each assertion.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void PauseSoundAndMusicSwitchesFlipPrefsIconsAndTheMusicObject()
	{
		Run("load Menu", "load Level1", "wait 0.1");
		Assert.Equal("soundOn", Get<SpriteRenderer>("SoundIcon").sprite.name);
		Assert.True(Get<AudioSource>("BgMusic(Clone)").isPlaying);
		Run("press PausePanel SwitchSound");
		Assert.Equal("OFF", PlayerPrefs.GetString("Sound"));
		Assert.Equal("soundOff", Get<SpriteRenderer>("SoundIcon").sprite.name);
		Run("press PausePanel SwitchMusic");
		Assert.Equal("OFF", PlayerPrefs.GetString("Music"));
		Assert.Equal("musicOff", Get<SpriteRenderer>("MusicIcon").sprite.name);
		// Turning music off removes the cloned music object and turning it on makes a new one, so
		// the object is looked up again by name rather than kept.
		Assert.Null(Obj("BgMusic(Clone)"));
		Run("press PausePanel SwitchMusic");
		Assert.Equal("musicOn", Get<SpriteRenderer>("MusicIcon").sprite.name);
		Assert.NotNull(Obj("BgMusic(Clone)"));
	}

	[Fact]
	public void SoundHandlerDoesNotRestartASoundThatIsPlaying()
	{
		Run("load Level1");
		SoundHandler sounds = Get<SoundHandler>("SoundHandler");
		sounds.PlayPlayerDieSound();
		// The second call finds the die sound still playing and does not restart it, so the count
		// stays 1; after the 1.1 s wait the sound has ended and the next call raises the count to
		// 2.
		sounds.PlayPlayerDieSound();
		sounds.PlayEnmeyHurtSound();
		Assert.Equal(1, sounds.playerDie.playCount);
		Assert.True(sounds.enemyHurt.isPlaying);
		Run("wait 1.1");
		sounds.PlayPlayerDieSound();
		Assert.Equal(2, sounds.playerDie.playCount);
	}

	[Fact]
	public void EnemiesWakeChaseAttackTakeHitsAndDie()
	{
		PlayerPrefs.SetString("Sound", "ON");
		Run("load Level1", "touch EnemyTrigger Player", "wait 0.15");
		Assert.NotNull(Obj("Enemy1"));
		Assert.Null(Obj("Enemy2"));
		// Index on Enemy1's Animator tracks the fight: 1 after the chase, 2 after the first
		// counted blow, 3 after the third and still 3 after the fifth, and 4 on the sixth, which
		// is why Kill in GameTest uses six blows.
		Run("wait 3");
		Animator anim = Get<Animator>("Enemy1");
		Assert.True(Obj("Enemy1").transform.position.x <= 2);
		Assert.Equal(1, anim.integers["Index"]);

		// A sword touch with no attack pressed does not count as a hit, so no hit effect appears
		// until Attack is pressed.
		Run("touch Sword Bone1");
		Assert.Null(Obj("HitEffect(Clone)"));
		Run("press Player Attack", "touch Sword Bone1");
		Assert.NotNull(Obj("HitEffect(Clone)"));
		Assert.NotNull(Obj("BloodSplat(Clone)"));
		Assert.Equal(2, anim.integers["Index"]);
		Assert.True(Get<AudioSource>("Enemy1").isPlaying);
		Run("touch Sword Bone1", "touch Sword Bone1");
		Assert.Equal(3, anim.integers["Index"]);
		Run("touch Sword Bone1", "touch Sword Bone1");
		Assert.Equal(3, anim.integers["Index"]);

		Run("press RagdollLoader LoadRagdoll Enemy1");
		// The spawned ragdoll's Bone1 starts at the position of the live enemy's Bone1.
		Assert.Equal(Obj("Bone1").transform.position.ToString(), Obj("Ragdoll(Clone)").transform.Find("Bone1").position.ToString());

		float x = Obj("Enemy1").transform.position.x;
		Run("touch Sword Bone1");
		Assert.Equal(4, anim.integers["Index"]);
		// The treasure appears 3 units along x from the enemy; with the enemy at x = 1.5 it is
		// expected at 4.5, compared to three decimals.
		Assert.Equal(x + 3, Obj("Treasure(Clone)").transform.position.x, 3);
		Assert.Equal(1, Get<GameManager>("GameManager").noOfEnemyKilled);
		Assert.Equal(1, PlayerPrefs.GetInt("EnemyKilled"));
		// Between 0.1 s and 0.3 s after death, the body renderer's enabled flag must change.
		Run("wait 0.1");
		bool shown = Get<SkinnedMeshRenderer>("Body1").enabled;
		Run("wait 0.2");
		Assert.NotEqual(shown, Get<SkinnedMeshRenderer>("Body1").enabled);
		// A blow on the dead enemy does not count a second kill.
		Run("touch Sword Bone1");
		Assert.Equal(1, PlayerPrefs.GetInt("EnemyKilled"));
		Run("wait 4");
		Assert.Null(Obj("Enemy1"));
	}

	[Fact]
	public void TreasureBoxPaysOneTreasureAndUpdatesTheHud()
	{
		// Touching the box removes it and adds one treasure, while the box effect has no parent
		// and stays after the box is gone.
		Run("load Level1", "touch TreasureBox Player");
		Assert.Null(Obj("TreasureBox"));
		Assert.Equal(1, PlayerPrefs.GetInt("TreasureCollected"));
		Assert.True(Get<AudioSource>("AnimatedCoin(Clone)").gameObject.activeInHierarchy);
		Assert.Null(Obj("TreasureBoxEffect").transform.parent);
		Run("wait 0.5");
		// The HUD count and the coin animation update within 0.5 s, and the animated coin is gone
		// 1 s later.
		Assert.Equal("1", Text("TreasureCount"));
		Assert.Equal(1, Get<Animator>("CoinAnim").playCount);
		Run("wait 1");
		Assert.Null(Obj("AnimatedCoin(Clone)"));
		Assert.NotNull(Obj("TreasureBoxEffect"));
	}

	[Fact]
	public void KillTargetCountsDownToLevelComplete()
	{
		// Level 1 with 4 lives: completion raises Level to 2 and lives to 5, and unlocks level 2.
		PlayerPrefs.SetInt("Level", 1);
		PlayerPrefs.SetInt("CurrentLives", 4);
		Run("load Level1", "touch EnemyTrigger Player", "wait 0.5");
		Kill("1");
		Assert.Null(Obj("LevelCounter(Clone)"));
		// Only the second kill brings up the countdown, so the kill target for this level is two.
		Kill("2");
		Assert.Equal("Level Will Completed In 5", Text("LevelCounter(Clone)"));
		// The countdown starts at 5: after 4.9 s Level1 is still loaded, and by 5.2 s
		// LevelComplete is.
		Run("wait 4.9");
		Assert.Equal("Level1", Scene);
		Run("wait 0.3");
		Assert.Equal("LevelComplete", Scene);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		// About 5.7 s of game time pass between load and completion, so the time reads 00:05 to
		// 00:09.
		Assert.Matches("^Completed Level In 00:0[5-9]$", Text("TimeDetail"));
		Assert.Equal("You Have Achieve The Medal - Empire", Text("AchText"));
		Assert.Equal("false", PlayerPrefs.GetString("IsLevelLocked2"));
		Assert.Equal(5, PlayerPrefs.GetInt("CurrentLives"));
		Assert.NotNull(Obj("LevelCompletePage(Clone)"));
		// Each of these ad, analytics and game-service calls must be in the console once a further
		// 0.2 s has passed.
		Run("wait 0.2");
		foreach (string call in new[] { "JAdController: ShowBanner", "JAdController: ShowCBannerAds", "JAdController: AddPushWoosh",
			"JGoogleAnalytics: SendView Level Completed", "JGoogleAnalytics: SendEvent Level 2 Completed", "JGameServices: submitScore", "JGameServices: UnLockAch" })
			Assert.Contains(call, Printed);

		Run("press LevelComplete NextEvent");
		Assert.Equal("You Have Unlock\nOne Achievement\nEmpire", Text("AmazingMessage"));
		Run("press AmazingPanel(Clone) OKAmazingEvent", "wait 1.6");
		Assert.Contains("JAdController: ShowAd levelcom", Printed);
		Assert.Null(Obj("AmazingPanel(Clone)"));
		// The clicks at x 1100 and x 1000 on y 30 open the leaderboard and the achievements, and
		// the click at 50, 720 returns to Menu.
		Run("click 1100 30", "click 1000 30");
		Assert.Contains("JGameServices: showLeaderBoard", Printed);
		Assert.Contains("JGameServices: showAchievementsUI", Printed);
		Run("click 50 720");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void AchievementsAreCheckedFromTheHighestKillThresholdDown()
	{
		PlayerPrefs.SetInt("Level", 2);
		// With 260 kills the medal is Rising Samurai, with the double space as the game writes it;
		// only Ach14 is written, while Ach8 and Ach15 stay unset.
		PlayerPrefs.SetInt("EnemyKilled", 260);
		Run("load LevelComplete");
		Assert.Equal("You Have Achieve The Medal - Rising  Samurai", Text("AchText"));
		Assert.Equal("false", PlayerPrefs.GetString("Ach14"));
		Assert.Equal("", PlayerPrefs.GetString("Ach8"));
		Assert.Equal("", PlayerPrefs.GetString("Ach15"));
		// The kills are lowered to 35 before sharing, and the share names Zombies Hunter, so
		// sharing reads the count again.
		PlayerPrefs.SetInt("EnemyKilled", 35);
		Run("press LevelCompletePage(Clone) ShareForAchivement");
		Assert.Contains("JFacebook: GiveRequestForMiddle Zombies Hunter", Printed);
	}

	[Fact]
	public void PlayerDeathShowsLevelFailedAndEveryFourthGivesRewards()
	{
		// adsShownCount is static, so it keeps its value between tests unless it is zeroed here;
		// deaths one to three give no rewards and the fourth does.
		LevelFailed.adsShownCount = 0;
		// The 3 treasures held are lost on death: they are named in the failed panel and the saved
		// count is reset to 0.
		PlayerPrefs.SetInt("TreasureCollected", 3);
		Run("load Level1", "press Player Die");
		Assert.True(Get<AudioSource>("DieSound").isPlaying);
		Assert.Equal("Enemy Killed 0", Text("FailedKills"));
		Assert.Equal("You Loss 3 Treasures", Text("FailedTreasure"));
		Assert.Equal(0, PlayerPrefs.GetInt("TreasureCollected"));
		Run("wait 1.9");
		Assert.Contains("JAdController: ShowAd levelfail", Printed);
		Assert.Contains("JAdController: ShowBanner", Printed);
		Assert.Contains("JGoogleAnalytics: SendView Level Failed", Printed);
		Run("press Player Die", "press Player Die");
		Assert.DoesNotContain("JUnityAds: GiveRewards", Printed);
		Run("press Player Die");
		Assert.Contains("JUnityAds: GiveRewards", Printed);
	}

	[Fact]
	public void PauseRetryReloadsAndHomeGoesToMenuRestoringVolumeAndTime()
	{
		// Retry reloads Level2, bringing back the treasure box that was taken, and sets the volume
		// and time scale back to 1.
		Run("load Level2", "touch TreasureBox Player");
		AudioListener.volume = 0;
		Time.timeScale = 0.5f;
		Run("press PausePanel RetryLevel");
		Assert.Equal("Level2", Scene);
		Assert.NotNull(Obj("TreasureBox"));
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("JAdController: HideBanner", Printed);
		// Share posts through Facebook, and Home leaves for Menu.
		Run("press PausePanel ShareForAchivement");
		Assert.Contains("JFacebook: PostMsg", Printed);
		Run("press PausePanel Home");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void AimPanelShowsTheTargetEntersAndLeaves()
	{
		// Level3's target is 2, shown both in the text and in its stroke copy.
		Run("load Level3");
		Assert.Equal("2", Text("AimText"));
		Assert.Equal("2", Text("AimStroke"));
		Vector3 rest = Obj("AimBody").transform.localPosition;
		// The aim body moves away from its rest place when the animation starts, and it is back
		// 0.5 s later.
		Run("press AimPanel StartAnimationEvent");
		Assert.NotEqual(rest.ToString(), Obj("AimBody").transform.localPosition.ToString());
		Run("wait 0.5");
		Assert.Equal(rest.ToString(), Obj("AimBody").transform.localPosition.ToString());
		// After OK the panel is still present at 0.6 s and is gone by 0.7 s.
		Run("press AimPanel OKEvent", "wait 0.6");
		Assert.NotNull(Obj("AimPanel"));
		Run("wait 0.1");
		Assert.Null(Obj("AimPanel"));
	}
}
