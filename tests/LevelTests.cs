/*
 * Builds scene 1 through Program.Level, or single pieces through Program.Paddle and Program.Ball,
 * then drives it with Engine.Frame, Touches and Engine.Contact. The tests then check positions,
 * PlayerPrefs, store balances, the game's statics and which panels are shown. The GameTest
 * constructor resets the engine and the statics first, so whatever a test sets in PlayerPrefs or
 * the statics before Play is what the scene's Awake and Start read. Play keeps the built objects
 * in fields that later steps of the same test use. A panel shown during a frame starts its scripts
 * only on the next frame, so several tests run two frames before they check.
 */
using Soomla.Store;
using Soomla.Store.IAP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scene 1, built as the start builds it: paddle, bubbles and balls, clear and fail, rewards, mallets.</summary>
public class LevelTests : GameTest
{
	/// <summary>
	/// The paddle's trigger collider; paddle.GetComponent&lt;SphereCollider&gt;() gives its solid
	/// one instead.
	/// </summary>
	SphereCollider sense;
	GameObject paddle, ball, clear;
	GameObject[] bubbles;
	levfail fail;

	/// <summary>
	/// Find can return "levfail" because Open has activated it; the frame that follows then runs
	/// Start for the whole scene.
	/// </summary>
	void Play()
	{
		sense = Program.Level(out bubbles, out ball, out clear);
		paddle = sense.gameObject;
		fail = GameObject.Find("levfail").GetComponent<levfail>();
		Engine.Frame();
	}

	/// <summary>
	/// Keys that were never saved read as 0.
	/// </summary>
	static int[] Tries() => new[] { PlayerPrefs.GetInt("lfir"), PlayerPrefs.GetInt("lse"), PlayerPrefs.GetInt("lth") };

	[Fact]
	public void ADragMovesThePaddleInsideItsBoxAndOffAnEdgeButNotPastItOnAnyScreenWidth()
	{
		// The height stays at the 800 set by GameTest; only the width changes.
		Screen.width = 960;
		GameObject paddle = Program.Paddle(Program.Obj("paddle", new Vector3(0, -8, 0))).gameObject;
		// A second paddle named "mallet" stands at the same place.
		Program.Paddle(Program.Obj("mallet", new Vector3(0, -8, 0)));
		Program.Open();
		Engine.Frame();
		// A 100-pixel move to the right is expected to move the paddle 1 unit, from x 0 to 1, even
		// though this screen is twice the default width.
		Touches(TouchPhase.Moved, new Vector2(), new Vector2(100, 0));
		Assert.Equal(1, paddle.transform.position.x, 3);

		// From x 8, a further move to the right is held at 8, while a move to the left still
		// reaches 7.
		paddle.transform.position = new Vector3(8, -8, 0);
		Touches(TouchPhase.Moved, new Vector2(), new Vector2(100, 0));
		Assert.Equal(8, paddle.transform.position.x, 3);
		Touches(TouchPhase.Moved, new Vector2(), new Vector2(-100, 0));
		Assert.Equal(7, paddle.transform.position.x, 3);
	}

	[Fact]
	public void TheJointFollowsTheFingerAtItsFirstOffsetAndPullsThePaddle()
	{
		Play();
		// Program.Level names this object "joint", but the test finds it as "padjoint" once the
		// scene is running.
		GameObject joint = GameObject.Find("padjoint");
		Vector3 at = Camera.main.WorldToScreenPoint(paddle.transform.position);
		// The touch begins 30 pixels to the right of the paddle; the joint keeps that first
		// offset, so it stays at x 0.
		Touches(TouchPhase.Began, new Vector2(at.x + 30, at.y));
		// 50 pixels up at 0.04 units per pixel is 2 units, so y goes from -8 to -6.
		Touches(TouchPhase.Moved, new Vector2(at.x + 30, at.y + 50), new Vector2(0, 50));
		Input.touches = new Touch[0];
		// The engine pulls bodies to their joints before Update runs, so this extra frame lets the
		// paddle follow the joint's latest position.
		Engine.Frame();
		Assert.Equal(0, joint.transform.position.x, 3);
		Assert.Equal(-6, joint.transform.position.y, 3);
		Assert.Equal(-6, paddle.transform.position.y, 3);
	}

	[Fact]
	public void AShortSingleTapMovesMovansObjectThereOnAnyScreenWidth()
	{
		// On a 960 by 1600 screen one pixel is 2 * 16 / 1600 = 0.02 units. The tap at (580, 600)
		// is (100, -200) pixels from the centre at (480, 800), which is (2, -4) in the world.
		Screen.width = 960;
		Screen.height = 1600;
		// The object is active from its constructor, so AddComponent wakes movan at once, and the
		// frame then runs its Start.
		movan target = new GameObject("target").AddComponent<movan>();
		Engine.Frame();
		Touches(TouchPhase.Began, new Vector2(580, 600));
		Touches(TouchPhase.Ended, new Vector2(580, 600));
		Assert.Equal("(2.00, -4.00, 0.00)", target.transform.position.ToString());
	}

	[Fact]
	public void ThePaddleCarriesTheMusicSoundsABallHitWhileSoundIsOnAndIsRecreatedAtTheJointWhenNaN()
	{
		// The music clone exists before the level is built, and the test expects it to end up
		// parented to the paddle.
		GameObject music = Object.Instantiate(Program.MusicPrefab(), new Vector3(), Quaternion.identity);
		Play();
		Assert.Equal("greenpaddle", paddle.name);
		Assert.Same(paddle.transform, music.transform.parent);
		Assert.Contains("greenpaddle plays mallethit", Log(() => Engine.Contact(sense, ball.GetComponent<SphereCollider>())));
		// With Audioset.sou at 0, the same trigger contact plays nothing.
		Audioset.sou = 0;
		Assert.DoesNotContain("plays", Log(() => Engine.Contact(sense, ball.GetComponent<SphereCollider>())));

		// Time scale 0 skips FixedUpdate, body movement and joint pulls, so only Start and Update
		// see the NaN position.
		Time.timeScale = 0;
		paddle.transform.position = new Vector3(float.NaN, 0, 0);
		Engine.Frame();
		// Find returns the first active object with this name, so it returns the new paddle only
		// if the old one is gone or inactive.
		GameObject again = GameObject.Find("greenpaddle");
		Assert.NotSame(paddle, again);
		Assert.Equal(-8, again.transform.position.y);
		Assert.Same(again.GetComponent<Rigidbody>(), GameObject.Find("padjoint").GetComponent<FixedJoint>().connectedBody);
		Assert.Same(again.transform, music.transform.parent);
	}

	[Fact]
	public void ABubbleSetsItselfUpPopsOnAnyCollisionAndFailsTheLevelBelowTheBottom()
	{
		Play();
		GameObject bubble = bubbles[0];
		// Awake and Start are expected to have set the sprite, radius, scale and alpha, and a
		// falling speed of about -2.667.
		Assert.Equal("orange face", bubble.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0.52f, bubble.GetComponent<SphereCollider>().radius);
		Assert.Equal(1.784367f, bubble.transform.localScale.x);
		Assert.Equal(0.8f, bubble.GetComponent<SpriteRenderer>().color.a, 3);
		Assert.Equal(-2.667f, bubble.GetComponent<Rigidbody>().velocity.y, 3);
		// AudioSource logs its own object's name, so the pop is played from the paddle, not from
		// the bubble.
		Assert.Contains("greenpaddle plays bubblepop", Log(() => Engine.Contact(paddle.GetComponent<SphereCollider>(), bubble.GetComponent<SphereCollider>())));
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("orange"));
		Assert.Equal(1, levclear.bcl);
		// "level" had four children, the three bubbles and the ball. The popped bubble's Destroy
		// runs at the end of the frame, which leaves three.
		Assert.Equal(3, GameObject.Find("level").transform.childCount);

		// y = -18 is below the bottom edge, which sits at -16 for orthographicSize 16.
		bubbles[1].transform.position = new Vector3(0, -18, 0);
		Engine.Frame();
		Assert.True(fail.lf.activeSelf);
	}

	[Fact]
	public void ABallSetsItselfUpClearsRisingPastTheTopIsOffAboveItAndFailsTheLevelBelowTheBottom()
	{
		Play();
		Assert.Equal("purpleball", ball.name);
		Assert.Equal("rfdef3", ball.GetComponent<SpriteRenderer>().sprite.name);
		Assert.NotNull(ball.GetComponent<adballscr>());
		Assert.True(ball.GetComponent<Ballscript>().trg.isTrigger);
		Assert.Contains("purpleball plays ballhit", Log(() => Engine.Contact(paddle.GetComponent<SphereCollider>(), ball.GetComponent<SphereCollider>())));

		// y = 22 is above the top edge at 16; there the ball's collider is switched off.
		ball.transform.position = new Vector3(0, 22, 0);
		Engine.Frame();
		Assert.False(ball.GetComponent<SphereCollider>().enabled);
		// Moving up 0.02 units from there in one frame counts as a clear: red is saved, and bcl
		// becomes 1.
		ball.GetComponent<Rigidbody>().velocity = new Vector3(0, 1, 0);
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("red"));
		Assert.Equal(1, levclear.bcl);

		// This ball is built alone after the scene is open, with its own Open and Frame to wake it
		// and start it.
		GameObject high = Program.Ball<Ballscript>(Program.Obj("high", new Vector3(0, 16, 0))).gameObject;
		Program.Open();
		Engine.Frame();
		Assert.Equal(-2.667f, high.GetComponent<Rigidbody>().velocity.y, 3);
		high.transform.position = new Vector3(0, -18, 0);
		Engine.Frame();
		Engine.Frame();
		Assert.True(fail.lf.activeSelf);
	}

	[Fact]
	public void ClearingEveryChildSavesANewBestStopsTimeShowsTheClearPanelAndTakesBackASkip()
	{
		GameObject music = Object.Instantiate(Program.MusicPrefab(), new Vector3(), Quaternion.identity);
		// The player is signed in, so ReportScore writes the score line to the log.
		Social.localUser.Authenticate(_ => { });
		PlayerPrefs.SetInt("nc1", 1);
		PlayerPrefs.SetInt("ncl", 1);
		pins.lord = 1;
		endirec.recenabled = 0;
		// This "share" object is expected to be removed or hidden by the clear.
		new GameObject("share");
		Play();
		// 4 is the number of children of "level", and the next frame is expected to treat the
		// level as cleared.
		levclear.bcl = 4;
		string log = Log(() => Engine.Frame());
		Assert.Equal(1, PlayerPrefs.GetInt("lclr"));
		Assert.Equal(0, Time.timeScale);
		// lord moves from 1 to 2, and lclr, the best cleared level, becomes 1.
		Assert.Equal(2, pins.lord);
		Assert.Null(music.transform.parent);
		Assert.True(clear.activeSelf);
		Assert.Equal(1, ap.k);
		Assert.Equal(0, PlayerPrefs.GetInt("nc1"));
		Assert.Contains("score 1 on LEADERBOARD_LEVELS_CLEARED_ID", log);
		Assert.Null(GameObject.Find("share"));
	}

	/// <summary>
	/// These are the attempts left for level 1, stored in atm1. With 3 the clear counts in all
	/// three tallies, with 2 in the second and third, with 1 only in the third, and with 0 in none.
	/// </summary>
	[Theory]
	[InlineData(3, 1, 1, 1)]
	[InlineData(2, 0, 1, 1)]
	[InlineData(1, 0, 0, 1)]
	[InlineData(0, 0, 0, 0)]
	public void AClearCountsAsWithinTheFirstSecondOrThirdTryByTheAttemptsLeft(int attempts, int first, int second, int third)
	{
		pins.lord = 1;
		PlayerPrefs.SetInt("atm1", attempts);
		Play();
		levclear.bcl = 4;
		Engine.Frame();
		Assert.Equal(new[] { first, second, third }, Tries());
	}

	[Theory]
	[InlineData(10, 2, true)]
	[InlineData(3, 15, true)]
	[InlineData(3, 14, false)]
	public void TheSharePromptShowsAfterTenLevelsOrOnEveryFifteenth(int best, int next, bool shown)
	{
		// With a best of 10 the prompt shows whatever the next level is; with a best of 3 it shows
		// at level 15 and not at 14.
		PlayerPrefs.SetInt("lclr", best);
		Play();
		pins.lord = next;
		levfail.lec = true;
		// The first frame handles the clear; the second runs Start and Update for lcshift on the
		// clear panel that the first frame showed.
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(shown, clear.GetComponent<lcshift>().prompt.activeSelf);
	}

	[Fact]
	public void AFallCountsAnAttemptDownAndAfterTenTheSkipMarksTheLevelWhoseNextClearIsSaved()
	{
		PlayerPrefs.SetInt("lclr", 4);
		buttext.lcl = 4;
		pins.lord = 5;
		// The attempts stored in atm5, -6 here, drop by one on this fall, to -7.
		PlayerPrefs.SetInt("atm5", -6);
		Play();
		levfail.lfail = true;
		Engine.Frame();
		Assert.Equal(-7, PlayerPrefs.GetInt("atm5"));
		Assert.True(fail.lf.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// lfshift sits on the fail panel that was shown during the last frame, so it starts on
		// this one.
		Engine.Frame();
		lfshift shift = fail.lf.GetComponent<lfshift>();
		Assert.True(shift.stuc.activeSelf);

		// The skip saves nc5 as 1, raises lclr from 4 to 5, sets ncl to 1 and asks for scene 1,
		// which the next frame loads.
		shift.nexlev();
		Assert.Equal(new[] { 1, 5, 1 }, new[] { PlayerPrefs.GetInt("nc5"), PlayerPrefs.GetInt("lclr"), PlayerPrefs.GetInt("ncl") });
		Assert.Equal(1, Engine.Frame());
		// The reload removed every object, so Play builds scene 1 again, and a clear then raises
		// lclr to 6.
		Play();
		levclear.bcl = 4;
		Engine.Frame();
		Assert.Equal(6, PlayerPrefs.GetInt("lclr"));

		// Back on level 5, skipping again leaves lclr at 6 and sets buttext.lcl to 6.
		pins.lord = 5;
		Play();
		levfail.lfail = true;
		Engine.Frame();
		Engine.Frame();
		shift = fail.lf.GetComponent<lfshift>();
		Assert.True(shift.stuc.activeSelf);
		shift.nexlev();
		Assert.Equal(new[] { 6, 6, 1 }, new[] { PlayerPrefs.GetInt("lclr"), buttext.lcl, PlayerPrefs.GetInt("ncl") });
	}

	[Fact]
	public void AfterTenFallsOnAClearedLevelTheShareIsOfferedInsteadOfTheSkip()
	{
		// A best of 12 is past level 5, so with atm5 at -7 this fall offers the share panel
		// instead of the skip panel.
		PlayerPrefs.SetInt("lclr", 12);
		pins.lord = 5;
		PlayerPrefs.SetInt("atm5", -7);
		Play();
		levfail.lfail = true;
		Engine.Frame();
		Engine.Frame();
		lfshift shift = fail.lf.GetComponent<lfshift>();
		Assert.False(shift.stuc.activeSelf);
		Assert.True(shift.str.activeSelf);
	}

	[Fact]
	public void AnAchievementReportedWhileSignedInShowsItsRewardOnceAndTheMalletComesAtTheNextLevel()
	{
		PlayerPrefs.SetInt("orange", 25);
		// achivement's Awake reads orange into ob, which is 25 here.
		new GameObject("achievements").AddComponent<achivement>();
		Play();
		// While the player is signed out, ReportProgress calls back false and no reward is shown.
		levfail.lfail = true;
		Engine.Frame();
		Assert.False(fail.rew.activeSelf);

		Social.localUser.Authenticate(_ => { });
		levfail.lfail = true;
		Engine.Frame();
		Assert.True(fail.rew.activeSelf);
		Assert.Contains("Small Green Mallet", fail.rt.text);
		// Hiding the reward and failing again shows nothing, because the reward comes only once.
		fail.rew.SetActive(false);
		levfail.lfail = true;
		Engine.Frame();
		Assert.False(fail.rew.activeSelf);

		// The load removes every object that is not kept, including "achievements". Play then
		// rebuilds the level, and the earned mallet is expected in the store and on its label.
		Application.LoadLevel(1);
		Engine.Frame();
		Play();
		Assert.Equal(1, StoreInventory.GetItemBalance("smgmallet"));
		Assert.Equal("1", GameObject.Find("smgcount").GetComponent<Text>().text);
	}

	[Fact]
	public void AMalletPowerUpSpendsOneAndReplacesThePaddleWhereItStood()
	{
		StoreInventory.GiveItem("redmallet", 1);
		Play();
		malltbuttons buttons = GameObject.Find("mallets").GetComponent<malltbuttons>();
		// Only mallets with a balance are expected to be pressable: there is one red mallet and no
		// blue one.
		Assert.True(buttons.redb.interactable);
		Assert.False(buttons.blb.interactable);
		Assert.Equal("1", buttons.redt.text);

		paddle.transform.position = new Vector3(2, -6, 0);
		// The new mallet appears where the paddle stood, at x 2. One red mallet is spent, the box
		// moves to y 4.77, and padjoint is gone.
		buttons.redmal();
		Engine.Frame();
		GameObject mallet = GameObject.Find("greenpaddle");
		Assert.NotSame(paddle, mallet);
		Assert.Equal(2, mallet.transform.position.x);
		Assert.Equal(0, StoreInventory.GetItemBalance("redmallet"));
		Assert.Equal("0", buttons.redt.text);
		Assert.False(buttons.redb.interactable);
		Assert.Equal(4.77f, buttons.box.transform.position.y);
		Assert.Null(GameObject.Find("padjoint"));
	}

	[Fact]
	public void AMalletPowerUpIsRefusedWhilePausedAtZeroOrForTheMalletInUse()
	{
		StoreInventory.GiveItem("redmallet", 2);
		Play();
		malltbuttons buttons = GameObject.Find("mallets").GetComponent<malltbuttons>();
		// The red press is refused first at time scale 0, then again with wm at 2. bluemal is
		// refused because there are no blue mallets to spend.
		Time.timeScale = 0;
		buttons.redmal();
		Time.timeScale = 1;
		restoremallet.wm = 2;
		buttons.redmal();
		buttons.bluemal();
		Assert.Equal(2, StoreInventory.GetItemBalance("redmallet"));
		Assert.Same(paddle, GameObject.Find("greenpaddle"));
	}
}
