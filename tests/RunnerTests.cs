/*
 * Plays the runner levels through the Play base, stepping simulated time with wait commands. Each
 * test checks positions, animator controllers, texts, static flags and saved preferences. Start
 * loads a level, can empty the Road's obstacle list, and waits out the countdown. RunIntoObstacle
 * steps single frames until CamFollow.crashed is set. The tests cover the countdown, scoring and
 * top-score saving, scrolling and speed, obstacles, movement and jump limits, score-based gravity,
 * and what a crash does for a given wound count.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunnerTests : Play
{
	/// <summary>Loads the level and waits out the 2, 1, Go! countdown.</summary>
	static void Start(string level, bool obstacles = true)
	{
		Run("load " + level);
		if (!obstacles)
		{
			// With no obstacles on the road, movement and scroll tests can never crash.
			Get<ShowObstacles>("Road").obstacles = new GameObject[0];
		}
		// The countdown shows 2 at 0.3 seconds, 1 at 0.6 and Go! at 0.9, and the text is cleared
		// by 1.2.
		Run("wait 1.2");
	}

	/// <summary>Runs until the runner has hit the first obstacle.</summary>
	static void RunIntoObstacle()
	{
		// Each step is about one 60 Hz frame, and the 600-frame cap, about ten seconds, ends the
		// loop so that the assert fails instead of hanging.
		for (int frames = 0; !CamFollow.crashed && frames < 600; frames++)
		{
			Run("wait 0.017");
		}
		Assert.True(CamFollow.crashed);
	}

	[Fact]
	public void TheCountdownHoldsPlayUntilGo()
	{
		Run("load Main", "wait 0.3");
		Assert.Equal("2", Get<Text>("Count").text);
		// Moves and jumps sent during the countdown have no effect, so at Go! the runner is still
		// at its start x of -3.
		Run("send Player MoveForward", "send Player Jump", "wait 0.3");
		Assert.Equal("1", Get<Text>("Count").text);
		Run("wait 0.3");
		Assert.Equal("Go!", Get<Text>("Count").text);
		Assert.Equal(-3, Position("Player").x);
		Assert.Equal(0, Position("Player").y, 2);
		Assert.Equal(0, Position("Road").x);
		Assert.Equal("Poäng: 0", Get<Text>("target").text);
		Run("wait 0.3");
		Assert.Equal("", Get<Text>("Count").text);
		Assert.False(CountStart.freezGame);
	}

	[Fact]
	public void TheScoreRisesAndABetterOneIsSavedWithTheName()
	{
		Profile.name = "Kalle";
		PlayerPrefs.SetFloat("top", 150);
		PlayerPrefs.SetString("top_name", "Lisa");
		Start("Main");
		Assert.Equal("High Score: \nLisa: 150", Get<Text>("TopScore").text);
		Run("wait 1");
		// The score rises by about 100 a second after Go!, so one second gives 99 to 101.
		Assert.InRange(CamFollow.seconds, 99, 101);
		Assert.Equal("Poäng: " + Mathf.FloorToInt(CamFollow.seconds), Get<Text>("target").text);
		// About 100 is below the saved 150, so nothing is saved yet. At about 200 the score and
		// the current name are stored.
		Assert.Equal(150, PlayerPrefs.GetFloat("top"));
		Run("wait 1");
		Assert.Equal(CamFollow.seconds, PlayerPrefs.GetFloat("top"));
		Assert.Equal("Kalle", PlayerPrefs.GetString("top_name"));

		CamFollow.crashed = true;
		// Reloading the level clears crashed and the score, and the header then shows the new
		// holder and the floored top score.
		Engine.Load("Main");
		Get<CamFollow>("target").ouch = null;
		Run("wait 1.2");
		Assert.False(CamFollow.crashed);
		Assert.InRange(CamFollow.seconds, 0, 2);
		Assert.Equal("High Score: \nKalle: " + Mathf.FloorToInt(PlayerPrefs.GetFloat("top")), Get<Text>("TopScore").text);
	}

	[Fact]
	public void NoTopScoreIsSavedWithAWoundOrAfterACrash()
	{
		PlayerPrefs.SetFloat("top", 50);
		// A wound, and later the plaster flag, each blocks saving: about 100 beats 50 after a
		// second, yet 50 stays.
		TouchScript.numWounds = 1;
		Start("Main");
		Run("wait 1");
		Assert.Equal(50, PlayerPrefs.GetFloat("top"));

		TouchScript.numWounds = 0;
		Face.PlasterMe = true;
		Start("Main");
		Run("wait 1");
		Assert.Equal(50, PlayerPrefs.GetFloat("top"));
	}

	[Fact]
	public void TheSceneryScrollsWrapsAndSpeedsUp()
	{
		Start("Main", obstacles: false);
		Run("wait 1");
		// The road moves 4 units a second while the cloud moves only 0.5.
		Assert.Equal(-4, Position("Road").x, 0.1f);
		Assert.Equal(-0.5f, Position("Cloud1").x, 0.1f);
		Run("wait 1.6");
		Assert.Equal(1, Get<MoveScript>("Road").iteration);
		// After 2.6 seconds the road would be at -10.4, and wrapping adds 20 units, giving 9.6 and
		// iteration 1.
		Assert.Equal(9.6f, Position("Road").x, 0.1f);
		Run("wait 7.5");
		// By about ten seconds the speed has risen from 4 to 4.4.
		Assert.Equal(4.4f, Get<MoveScript>("Road").speed, 0.001f);
	}

	[Fact]
	public void ThePlasterAndEachWoundStartTheSceneryFaster()
	{
		Face.PlasterMe = true;
		TouchScript.numWounds = 2;
		Run("load Main2", "wait 0.1");
		// With the plaster set and two wounds, Main2 starts at 4 × 1.1 × 1.1 ≈ 4.84.
		Assert.Equal(4 * 1.1f * 1.1f, Get<MoveScript>("Road").speed, 0.001f);
	}

	[Fact]
	public void ObstaclesSwitchOnOnceTheRoadReachesTheirIteration()
	{
		Start("Main");
		// Obstacle1 appears between 2.4 and 2.6 seconds, about when the road wraps at -10, 2.5
		// seconds in at 4 units a second.
		Run("wait 2.4");
		Assert.False(Shown("Obstacle1"));
		Run("wait 0.2");
		Assert.True(Shown("Obstacle1"));
		Assert.False(Shown("Obstacle2"));
		// With its collider off, the runner passes Obstacle1 while the test waits for Obstacle2.
		Get<Collider2D>("Obstacle1").enabled = false;
		Run("wait 5");
		Assert.True(Shown("Obstacle2"));
		Assert.False(CamFollow.crashed);
	}

	[Fact]
	public void TheRunnerMovesWithinBoundsAndStops()
	{
		Start("Main", obstacles: false);
		Run("send Player MoveForward", "wait 1");
		// Forward movement uses the fart controller, and Idle holds the x and returns to run.
		Assert.Equal(0.05f, Position("Player").x, 0.1f);
		Assert.Equal("fart", Get<Animator>("Player").runtimeAnimatorController.name);
		Run("send Player Idle", "wait 1");
		Assert.Equal(0.05f, Position("Player").x, 0.1f);
		Assert.Equal("run", Get<Animator>("Player").runtimeAnimatorController.name);
		Run("send Player MoveBackward", "wait 8");
		// Moving backward for eight seconds stops at the bound near -6.3.
		Assert.Equal(-6.3f, Position("Player").x, 0.1f);
	}

	[Fact]
	public void TheRunnerJumpsTwiceAtMostThenLandsAndCanJumpAgain()
	{
		Start("Main", obstacles: false);
		Run("send Player Jump", "wait 0.18");
		// The first jump reaches about 1.5 and the second about 3.5. A third is ignored, and the
		// runner falls, lands at 0 and can jump again.
		Assert.Equal(1.5f, Position("Player").y, 0.15f);
		Assert.Equal("smalljump", Get<Animator>("Player").runtimeAnimatorController.name);
		Run("send Player Jump", "wait 0.18");
		Assert.Equal(3.5f, Position("Player").y, 0.15f);
		Assert.Equal("largejump", Get<Animator>("Player").runtimeAnimatorController.name);
		Run("send Player Jump", "wait 0.1");
		Assert.True(Position("Player").y < 3.5f);
		Run("wait 1");
		Assert.Equal(0, Position("Player").y, 0.01f);
		Assert.Equal("run", Get<Animator>("Player").runtimeAnimatorController.name);
		Run("send Player Jump", "wait 0.2");
		Assert.Equal(1.5f, Position("Player").y, 0.15f);
	}

	[Fact]
	public void AMovingJumpGoesSidewaysUnlessThatPassesTheBound()
	{
		Start("Main", obstacles: false);
		Run("send Player MoveForward", "send Player Jump", "wait 0.2");
		// A moving jump adds 1 to x on top of the 0.05 walk. Near the forward bound at 6.4, the
		// jump adds nothing sideways.
		Assert.Equal(-3 + 0.05f + 1, Position("Player").x, 0.1f);
		Run("send Player UnJump", "wait 1.5", "send Player MoveForward", "wait 3", "send Player Jump", "wait 0.18");
		Assert.Equal(6.4f, Position("Player").x, 0.1f);
		Assert.Equal(1.5f, Position("Player").y, 0.15f);
	}

	[Fact]
	public void GravityAndJumpTimeFollowTheScore()
	{
		Start("Main", obstacles: false);
		CamFollow.seconds = 10000;
		Run("send Player Jump", "wait 0.1");
		// At 10000 points gravity is -11.8. At 30000 the jump reaches 1.5 with no wait at all.
		Assert.Equal(-11.8f, Physics2D.gravity.y, 0.01f);
		Assert.Equal(1.5f, Position("Player").y, 0.15f);

		Start("Main", obstacles: false);
		CamFollow.seconds = 30000;
		Run("send Player Jump");
		Assert.Equal(1.5f, Position("Player").y, 0.15f);
	}

	[Fact]
	public void ACrashWithFewWoundsReplaysTheLevelKeepingTheScore()
	{
		Start("Main1");
		RunIntoObstacle();
		// After the crash, the hit obstacle's collider is off and the runner plays deadAnim. The
		// score and the road then stay frozen.
		Assert.False(Get<Collider2D>("Obstacle1").enabled);
		Assert.Equal("deadAnim", Get<Animator>("Player").runtimeAnimatorController.name);
		float score = CamFollow.seconds;
		Run("wait 0.4");
		Assert.Equal(score, CamFollow.seconds);
		Assert.Equal("again", Get<SpriteRenderer>("Ouch").sprite.name);
		Assert.Equal("sticker0", Get<Image>("Sticker").sprite.name);
		Run("wait 0.15");
		float road = Position("Road").x;
		Run("wait 0.5");
		Assert.Equal(road, Position("Road").x);

		// afterAnim adds a wound and hides Ouch. After 3.3 seconds the level restarts with the
		// plaster, the same score and the road back at 0.
		Run("send Ouch afterAnim");
		Assert.Equal(1, TouchScript.numWounds);
		Assert.False(Shown("Ouch"));
		Run("wait 3.3");
		Assert.True(Face.PlasterMe);
		Assert.Equal(score, CamFollow.seconds);
		Assert.Equal(0, Position("Road").x);
		Assert.Equal("Main1", PlayerPrefs.GetString("level"));
	}

	[Fact]
	public void ACrashWithThreeWoundsShowsTheScoreThenTheBathroom()
	{
		TouchScript.numWounds = 3;
		Start("Main2");
		RunIntoObstacle();
		// With three wounds the crash shows sticker3. The floored score alert appears after about
		// two seconds, and the Face scene two seconds later.
		Assert.Equal("sticker3", Get<Image>("Sticker").sprite.name);
		Run("wait 1.9");
		Assert.False(Shown("Alert"));
		Run("wait 0.2");
		Assert.Equal("Poäng: " + Mathf.FloorToInt(CamFollow.seconds), Get<Text>("Alert_Score").text);
		Run("wait 2");
		Assert.True(Shown("Face"));
		Assert.True(Face.PlasterMe);
	}

	[Fact]
	public void ContinuingGoesToTheMenuOnlyWithAllWounds()
	{
		// With two wounds, continueGame stays in the level and sets the plaster. With four it
		// returns to the menu and clears wounds and plaster.
		TouchScript.numWounds = 2;
		Run("load Main1", "send Player continueGame");
		Assert.True(Shown("Player"));
		Assert.True(Face.PlasterMe);

		TouchScript.numWounds = 4;
		Run("send Player continueGame");
		Assert.True(Shown("Menu"));
		Assert.Equal(0, TouchScript.numWounds);
		Assert.False(Face.PlasterMe);
	}
}
