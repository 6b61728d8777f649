/*
 * Checks the level-selection map and training mode: level icons, the training timer and panel, and
 * the two kinds of training mission. Timers are set as PlayerPrefs strings made by Minutes, a
 * local time that many minutes from now, before a scene loads or between waits.
 */
using System;
using UnityEngine;
using Xunit;

public class MapTests : GameTest
{
	[Fact]
	public void LevelIconsShowLockStateAndAClickOnAnyOpensUpgrade()
	{
		Run("load LevelSelection");
		Assert.Equal("levelUnplayed", Get<SpriteRenderer>("1").sprite.name);
		// A click on the first icon at 40, 680 sets Level to 1 and opens Upgrade.
		Run("click 40 680");
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal("Upgrade", Scene);

		PlayerPrefs.SetString("IsLevelLocked2", "false");
		PlayerPrefs.SetInt("Level", 2);
		Run("load LevelSelection");
		Assert.Equal("levelPlayed", Get<SpriteRenderer>("2").sprite.name);
		// With level 2 unlocked and current, its icon shows as played and the marker sits on it.
		Assert.Equal(Obj("2").transform.position.ToString(), Obj("LevelMarker").transform.position.ToString());
	}

	[Fact]
	public void TrainingTimerLabelCountsDownAndAtZeroGivesOneTrainingAndStartsANewPeriod()
	{
		PlayerPrefs.SetString("TrainingNextTime", Minutes(2));
		Run("load LevelSelection", "wait 1");
		// With the time two minutes ahead, the label reads 01:5x one second later, and its stroke
		// copy matches.
		Assert.Matches("^01:5[0-9]$", Text("TrainTimer"));
		Assert.Equal(Text("TrainTimer"), Text("TrainTimerStroke"));

		PlayerPrefs.SetString("TrainingNextTime", Minutes(-1));
		Run("wait 1");
		// Once the time has passed, one training is granted and the next time moves 30 minutes
		// ahead; a second expiry leaves the count at 1.
		Assert.Equal(1, PlayerPrefs.GetInt("NoOfTraining"));
		Assert.InRange((Convert.ToDateTime(PlayerPrefs.GetString("TrainingNextTime")) - DateTime.Now).TotalMinutes, 29.9, 30);
		PlayerPrefs.SetString("TrainingNextTime", Minutes(-1));
		Run("wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("NoOfTraining"));
	}

	[Fact]
	public void TrainingPanelButtonFollowsAvailabilityAndTrainStartsTraining()
	{
		PlayerPrefs.SetString("TrainingNextTime", Minutes(10));
		Run("load LevelSelection");
		Assert.Equal("trainInactive", Get<SpriteRenderer>("TrainBtn").sprite.name);
		Assert.Null(Obj("TrainBadge"));

		// With one training available the button turns active and the badge shows.
		PlayerPrefs.SetInt("NoOfTraining", 1);
		Run("load LevelSelection");
		Assert.Equal("trainActive", Get<SpriteRenderer>("TrainBtn").sprite.name);
		Assert.NotNull(Obj("TrainBadge"));
		Vector3 rest = Obj("TrainPanelBody").transform.localPosition;
		Run("click 1100 40");
		Assert.True(Get<LevelSelection>("LevelSelection").isLoadedTrainPanel);
		// Exit closes the panel, and after 0.6 s its body is away from the place it had before the
		// panel opened.
		Run("press TrainingPanel ExitPanel", "wait 0.6");
		Assert.False(Get<LevelSelection>("LevelSelection").isLoadedTrainPanel);
		Assert.NotEqual(rest.ToString(), Obj("TrainPanelBody").transform.localPosition.ToString());

		Run("press TrainingPanel Train");
		// Train spends the training, starts a new 30-minute period and opens TrainingMode.
		Assert.Equal(0, PlayerPrefs.GetInt("NoOfTraining"));
		Assert.InRange((Convert.ToDateTime(PlayerPrefs.GetString("TrainingNextTime")) - DateTime.Now).TotalMinutes, 29.9, 30);
		Assert.Equal("TrainingMode", Scene);
	}

	[Fact]
	public void TrainingPanelStaysWhileAToastIsOpen()
	{
		Run("load LevelSelection", "click 1100 40");
		// While a ToostPanel object exists, Exit does not close the training panel.
		new GameObject("Toast").AddComponent<ToostPanel>();
		Run("press TrainingPanel ExitPanel");
		Assert.True(Get<LevelSelection>("LevelSelection").isLoadedTrainPanel);
	}

	[Fact]
	public void TreasureMissionCompletesTrainingWithTheStrengthBar()
	{
		PlayerPrefs.SetInt("PlayerStrength", 2);
		Run("load TrainingMode");
		// Training level 0 is a treasure mission with a target of 5 boxes; the fifth box completes
		// it and raises TrainingLevel to 1, and with PlayerStrength 2 the strength bar's x scale
		// is 0.5.
		Assert.Equal("5", Text("AimText"));
		Assert.Null(Obj("KillGroup1"));
		for (int i = 1; i <= 4; i++) Run("touch Box1_" + i + " Player");
		Assert.Null(Obj("TrainingCompleted(Clone)"));
		Run("touch Box1_5 Player");
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingLevel"));
		Assert.Equal(0.5f, Obj("CompletedStrengthBar").transform.localScale.x);
		Run("press TrainingCompleted(Clone) OKEvent");
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void KillMissionCompletesTrainingAtItsTarget()
	{
		PlayerPrefs.SetInt("TrainingLevel", 1);
		Run("load TrainingMode");
		// Training level 1 is a kill mission; four kills are not enough and the fifth completes
		// it.
		Assert.Null(Obj("TreasureGroup1"));
		for (int i = 1; i <= 4; i++) Kill("1_" + i);
		Assert.Null(Obj("TrainingCompleted(Clone)"));
		Kill("1_5");
		Assert.NotNull(Obj("TrainingCompleted(Clone)"));
		Assert.Equal(2, PlayerPrefs.GetInt("TrainingLevel"));
	}
}
