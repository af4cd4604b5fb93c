/*
 * Drives the menu scene through the Play base, which resets static game state and PlayerPrefs
 * before each test. Each test sends text commands, then checks found objects, saved preferences or
 * captured console output. The tests cover level choice through the loading screen, sound toggling
 * and its persistence, the timed music switch, name entry, score texts, leaderboard and movie
 * output, and the splash panels.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void ChoosingALevelShowsTheLoadingScreenThenLoadsIt()
	{
		Run("load Menu");
		// A nonzero score before choosing a level shows that choosing resets it to 0.
		CamFollow.seconds = 500;
		Run("send Menu Shoes");
		Assert.Equal("Main1", Get<LoadLevel>("LoadingScreen").level);
		Assert.Equal(0, CamFollow.seconds);

		// An unknown level name makes Load show the Menu again, so the test can choose once more
		// from there.
		Get<LoadLevel>("LoadingScreen").level = "M";
		Run("send LoadingScreen Load");
		Assert.True(Shown("Menu"));

		// The short wait lets the loaded level spawn its Player.
		Run("send Menu Bike", "send LoadingScreen Load", "wait 0.1");
		Assert.True(Shown("Player"));
		Assert.Equal("Main2", PlayerPrefs.GetString("level"));
	}

	[Fact]
	public void SoundChoiceSwitchesSpriteAndMusicAndIsKept()
	{
		Run("load Menu");
		Assert.Equal("SoundOff", Get<Image>("Sound").sprite.name);
		Assert.False(Camera.main.GetComponent<AudioSource>().enabled);

		// Reloading after the toggle shows the choice is read back from the "Sound" preference.
		Run("send Menu soundChange", "load Menu");
		Assert.Equal("SoundOn", Get<Image>("Sound").sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);

		Run("send Menu soundChange");
		Assert.Equal("SoundOff", Get<Image>("Sound").sprite.name);
		Assert.False(Camera.main.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void TheMusicChangesOnceFiveSecondsHavePassedAndNothingPlays()
	{
		PlayerPrefs.SetInt("Sound", 1);
		// 4.9 seconds is just under the switch, and 0.3 more passes it, so the clip changes from
		// intro to sound.
		Run("load Menu", "wait 4.9");
		Assert.Equal("intro", Camera.main.GetComponent<AudioSource>().clip.name);
		Run("wait 0.3");
		AudioSource music = Camera.main.GetComponent<AudioSource>();
		Assert.Equal("sound", music.clip.name);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void ThePlayerNameIsSavedCutTo12AndTheWindowCloses()
	{
		Run("load Menu");
		Assert.True(Shown("NameWindow"));

		Run("type NameField", "send Profile EnterName");
		Assert.Equal("", PlayerPrefs.GetString("name"));
		Assert.Equal("", Get<Text>("NameAlert").text);

		// Only the first 12 characters are saved, and Return submits as EnterName does.
		Run("type NameField Kalle Anka från Ankeborg", "key Return");
		Assert.Equal("Kalle Anka f", PlayerPrefs.GetString("name"));
		Assert.Equal("Spelarnamn är ändrat!", Get<Text>("NameAlert").text);
		// The window is still shown at 1.9 seconds and gone by 2.1.
		Run("wait 1.9");
		Assert.True(Shown("NameWindow"));
		Run("wait 0.2");
		Assert.False(Shown("NameWindow"));

		Run("send Profile InputName");
		Assert.Equal("Kalle Anka f", Get<InputField>("NameField").text);
		Assert.Equal("", Get<Text>("NameAlert").text);
	}

	[Fact]
	public void TheScoreTextsShowTheSavedNamesAndScores()
	{
		PlayerPrefs.SetString("name", "Kalle");
		PlayerPrefs.SetFloat("mytop", 800.7f);
		PlayerPrefs.SetFloat("top", 1234.5f);
		PlayerPrefs.SetString("top_name", "Lisa");
		Run("load Menu");
		Assert.False(Shown("NameWindow"));
		// Scores are floored before printing: 1234.5 shows as 1234 and 800.7 as 800.
		Assert.Equal("High Score: \n Lisa\n1234", Get<Text>("HighScore").text);
		Assert.Equal("Score: \n Kalle\n800", Get<Text>("MyScore").text);
	}

	[Fact]
	public void TheLeaderboardShowsTheSubmittedTopScore()
	{
		PlayerPrefs.SetFloat("top", 987654.9f);
		string printed = Run("load Menu", "send Menu showLeader");
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: best score 987654", printed);
	}

	[Fact]
	public void TheMovieOpensItsUrlAndPlaysFullScreen()
	{
		Assert.Contains("OpenURL: http://youtu.be/c7smAUGBPBM", Run("load Menu", "send Menu Movie"));
		Assert.Contains("PlayFullScreenMovie: obvevel_plaster.mp4 (CancelOnInput)", Run("load Movie"));
	}

	[Fact]
	public void TheIntroPanelsHideInTurnAndAtOnceOnReturn()
	{
		// Each panel is checked just before and after its switch: Splash1 ends near 3 seconds,
		// Splash2 by 6.1 and Splash3 by 10.1.
		Run("load Menu", "wait 2.9");
		Assert.True(Shown("Splash1"));
		Run("wait 0.2");
		Assert.False(Shown("Splash1"));
		Assert.True(Shown("Splash2"));
		Run("wait 3");
		Assert.False(Shown("Splash2"));
		Assert.True(Shown("Splash3"));
		Run("wait 4");
		Assert.False(Shown("Splash3"));

		// A second load in the same test shows no splash, because only the Play constructor resets
		// IntroSplash.startAlready.
		Run("load Menu");
		Assert.False(Shown("Splash1") || Shown("Splash2") || Shown("Splash3"));
	}
}
