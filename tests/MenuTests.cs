/*
 * Exercises the menu scenes' behaviours in a test engine. Each test builds objects with the
 * Program helpers or AddComponent, advances time with Engine.Frame and then checks PlayerPrefs,
 * store balances, active flags and label text. These tests read Engine.Frame's return value as the
 * index of the scene loaded during that frame, with -1 meaning none. State carries between steps
 * through PlayerPrefs, static fields such as Audioset.mus and pins.lord, and the store inventory.
 */
using System;
using System.Linq;
using Soomla.Store;
using Soomla.Store.IAP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scene 0 and the scenes it loads: audio, profile, gift, Play Games, store, level select, recording.</summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// Item ids of every good the asset set defines. The gift, store and video-reward tests expect
	/// a balance of 2 for each of them, so any good added there is covered too.
	/// </summary>
	static readonly string[] mallets = new JalvizoAssets().GetGoods().Select(g => g.ItemId).ToArray();

	[Fact]
	public void MusicButtonDestroysOrRecreatesTheMusicAndTheSoundButtonTogglesBothSavedForTheNextAwake()
	{
		GameObject prefab = Program.MusicPrefab();
		// The clone made here is what the test later finds as mainaudio(Clone). Instantiating it
		// before Menu mirrors music already playing when scene 0 opens.
		UnityEngine.Object.Instantiate(prefab, new Vector3(), Quaternion.identity);
		Program.Menu(prefab, out _, out _);
		Engine.Frame();
		Audioset audio = GameObject.Find("audio").GetComponent<Audioset>();
		audio.Onaudioset();
		Assert.True(audio.audpan.activeSelf);

		// The first press turns music off: the clone must be gone after a frame and music stored
		// as 0. The default of 1 makes a missing key fail the check.
		audio.OnMusicbut();
		Engine.Frame();
		Assert.Null(GameObject.Find("mainaudio(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("music", 1));
		// The second press brings the clone back. The default of 0 likewise catches an unsaved
		// key.
		audio.OnMusicbut();
		Engine.Frame();
		Assert.NotNull(GameObject.Find("mainaudio(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("music", 0));

		audio.OnSoundbut();
		Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
		// The static is forced to 1 and a fresh Audioset is added with no frame in between. sou
		// must still read 0, which shows that the saved sound pref is loaded as the component
		// wakes.
		Audioset.sou = 1;
		new GameObject("again").AddComponent<Audioset>();
		Assert.Equal(0, Audioset.sou);
	}

	[Fact]
	public void TheMusicIsDestroyedWhileMusicIsOffAndElseKeptAcrossSceneLoads()
	{
		GameObject prefab = Program.MusicPrefab();
		// mus is static and checked by the music object itself. At 0, the new instance must be
		// gone after one frame.
		Audioset.mus = 0;
		UnityEngine.Object.Instantiate(prefab, new Vector3(), Quaternion.identity);
		Engine.Frame();
		Assert.Null(GameObject.Find("mainaudio(Clone)"));

		Audioset.mus = 1;
		UnityEngine.Object.Instantiate(prefab, new Vector3(), Quaternion.identity);
		Engine.Frame();
		// With mus at 1, the instance must survive loading scene 1.
		Application.LoadLevel(1);
		Engine.Frame();
		Assert.NotNull(GameObject.Find("mainaudio(Clone)"));
	}

	[Fact]
	public void OkWithANameAndAValidBirthdaySavesThemAndShowsThanksEvenOn29February()
	{
		Program.Menu(Program.MusicPrefab(), out inputstore profile, out _);
		Engine.Frame();
		Assert.True(profile.dpan.activeSelf);
		Assert.Equal(TouchScreenKeyboardType.NumberPad, profile.mf.keyboardType);

		profile.nm.text = "Ada";
		// 29 February 1992 falls in a leap year, so the date check must accept it and set dataent
		// to 1.
		profile.mf.text = "2";
		profile.df.text = "29";
		profile.yf.text = "1992";
		profile.onokay();
		Assert.Equal("Ada", PlayerPrefs.GetString("pname", ""));
		Assert.Equal(new[] { 2, 29, 1992, 1 }, new[] { PlayerPrefs.GetInt("bm"), PlayerPrefs.GetInt("bd"), PlayerPrefs.GetInt("by"), PlayerPrefs.GetInt("dataent") });
		Assert.False(profile.dpan.activeSelf);
		Assert.True(profile.ty.activeSelf);
		// The frame after the thanks panel appears must log no exception.
		Assert.DoesNotContain("Exception", Log(() => Engine.Frame()));
	}

	[Fact]
	public void OkWithAnInvalidOrNonNumericDateShowsTheErrorAndResetsTheFields()
	{
		Program.Menu(Program.MusicPrefab(), out inputstore profile, out _);
		Engine.Frame();
		profile.mf.text = "2";
		// 30 February is invalid in any year. The error panel shows and the fields fall back to
		// their MM, DD and YYYY placeholders.
		profile.df.text = "30";
		profile.yf.text = "2001";
		profile.onokay();
		Assert.True(profile.env.activeSelf);
		Assert.Equal(new[] { "MM", "DD", "YYYY" }, new[] { profile.m.text, profile.d.text, profile.y.text });

		// Pressing OK again with only the placeholder text must fail as non-numeric and leave
		// dataent at 0.
		profile.env.SetActive(false);
		profile.onokay();
		Assert.True(profile.env.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("dataent"));
	}

	[Fact]
	public void OnTheStoredBirthdayTheGiftSceneLoadsUntilTheGiftIsAcceptedWhichGivesTwoOfEachMallet()
	{
		// stg at 1 with today's month and day as the birthday makes the menu's first frame load
		// scene 2.
		PlayerPrefs.SetInt("stg", 1);
		PlayerPrefs.SetInt("bm", DateTime.Today.Month);
		PlayerPrefs.SetInt("bd", DateTime.Today.Day);
		Program.Menu(Program.MusicPrefab(), out _, out _);
		Assert.Equal(2, Engine.Frame());

		new GameObject("gift").AddComponent<Giftaccept>().OnGiftAccept();
		Assert.All(mallets, m => Assert.Equal(2, StoreInventory.GetItemBalance(m)));
		// After the gift is accepted, the next frame reports scene 0. A rebuilt menu then loads
		// nothing, even though the birthday still matches.
		Assert.Equal(0, Engine.Frame());
		Program.Menu(Program.MusicPrefab(), out _, out _);
		Assert.Equal(-1, Engine.Frame());
	}

	[Fact]
	public void PlayGamesSignsInByItselfOnceDataIsEnteredUnlessSignedOutAndTheButtonSwitches()
	{
		Program.Menu(Program.MusicPrefab(), out _, out googlesocial social);
		Engine.Frame();
		Assert.False(Social.localUser.authenticated);

		// Auto sign-in needs dataent set before a googlesocial component starts, so a new one is
		// built and opened afterwards.
		PlayerPrefs.SetInt("dataent", 1);
		social = Program.Obj("social2").AddComponent<googlesocial>();
		social.stext = Program.Label("signlabel2");
		Program.Open();
		Engine.Frame();
		Assert.True(Social.localUser.authenticated);
		Assert.Equal("Sign Out", social.stext.text);

		social.OnSignIn();
		Assert.False(Social.localUser.authenticated);
		Assert.Equal("Sign In", social.stext.text);
		// Signing out stores sgn as -1. A googlesocial created later must then stay signed out.
		Assert.Equal(-1, PlayerPrefs.GetInt("sgn"));
		new GameObject("social3").AddComponent<googlesocial>();
		Engine.Frame();
		Assert.False(Social.localUser.authenticated);

		social.OnSignIn();
		Assert.True(Social.localUser.authenticated);
		Assert.Equal("Sign Out", social.stext.text);
		string log = Log(() => { social.OnShowAchieve(); social.OnShowleaderboard(); });
		Assert.Contains("achievements screen", log);
		Assert.Contains("leaderboards screen", log);
	}

	[Fact]
	public void TheStoreGrantsTwoOfEachMalletOnceAndABuyIsNotPaid()
	{
		buyma store = new GameObject("store").AddComponent<buyma>();
		Engine.Frame();
		// A second store component must not grant again, so balances stay at 2.
		new GameObject("store2").AddComponent<buyma>();
		Engine.Frame();
		Assert.All(mallets, m => Assert.Equal(2, StoreInventory.GetItemBalance(m)));

		// A buy only logs a Soomla/Unity message here and leaves the balance unchanged.
		Assert.Contains("Soomla/Unity", Log(() => store.Onmalletsbuy("redmallet")));
		Assert.Equal(2, StoreInventory.GetItemBalance("redmallet"));

		GameObject label = Program.Obj("label");
		label.AddComponent<Text>();
		// The label is expected to show the balance of the item named in gitid.
		label.AddComponent<nummal>().gitid = "bluemallet";
		Program.Open();
		Engine.Frame();
		Assert.Equal("2", label.GetComponent<Text>().text);
	}

	[Fact]
	public void AfterTwentyVideosTheRewardShowsAndTwoOfEachMalletAreGivenOnce()
	{
		PlayerPrefs.SetInt("vidup", 20);
		// Two rounds run with vidup at 20. The reward shows only in the first round, and balances
		// end at 2, not 4.
		for (int i = 0; i < 2; i++)
		{
			incentive offer = Program.Obj("offer").AddComponent<incentive>();
			offer.reward = Program.Hidden("reward");
			Program.Open();
			Engine.Frame();
			Assert.Equal(i == 0, offer.reward.activeSelf);
		}
		Assert.All(mallets, m => Assert.Equal(2, StoreInventory.GetItemBalance(m)));
	}

	[Fact]
	public void LevelButtonsShowUpToOnePastTheBestTheNextRedAndSkippedOnesOrange()
	{
		// lclr 1 and nc1 1 should give an orange button 1, a red button 2, a hidden button 3, and
		// a hidden nextactive with k 2.
		PlayerPrefs.SetInt("lclr", 1);
		PlayerPrefs.SetInt("nc1", 1);
		buttext[] buttons = Program.Menu(Program.MusicPrefab(), out _, out _);
		nextactive second = Program.Obj("second").AddComponent<nextactive>();
		second.k = 2;
		Program.Open();
		Engine.Frame();
		Assert.Equal("orange button 1", buttons[0].GetComponent<Image>().sprite.name);
		Assert.Equal("redpix", buttons[1].GetComponent<Image>().sprite.name);
		Assert.False(buttons[2].gameObject.activeSelf);
		Assert.False(second.gameObject.activeSelf);
	}

	[Fact]
	public void ChoosingALevelSetsItScrollsEpoDownAndLoadsSceneOne()
	{
		Program.Menu(Program.MusicPrefab(), out _, out _);
		Engine.Frame();
		GameObject.Find("play").GetComponent<gameplay>().gplay(3);
		Assert.Equal(3, pins.lord);
		int loaded = -1;
		// The scene load is expected only after some frames, so up to 100 frames run until one
		// reports a scene.
		for (int i = 0; i < 100 && loaded < 0; i++)
			loaded = Engine.Frame();
		Assert.Equal(1, loaded);
	}

	[Fact]
	public void EpotransSlidesAPageSidewaysAndIsHiddenInSceneTwoWhichLlevLoadsAtDoubleSpeed()
	{
		epotrans page = new GameObject("page").AddComponent<epotrans>();
		Engine.Frame();
		// Forty frames must bring the page exactly to x = -30.
		page.eptr(-30);
		for (int i = 0; i < 40; i++)
			Engine.Frame();
		Assert.Equal(-30, page.transform.position.x);

		// lolev sets timeScale to 2 at once and the scene loads on the next frame. An epotrans
		// created in scene 2 must be inactive.
		new GameObject("back").AddComponent<llev>().lolev(2);
		Assert.Equal(2, Time.timeScale);
		Assert.Equal(2, Engine.Frame());
		page = new GameObject("page").AddComponent<epotrans>();
		Engine.Frame();
		Assert.False(page.gameObject.activeSelf);
	}

	[Fact]
	public void TheRecordingButtonTogglesItsLabelAndSavesIt()
	{
		PlayerPrefs.SetInt("ren", 0);
		endirec rec = Program.Obj("recording").AddComponent<endirec>();
		rec.rt = Program.Label("reclabel");
		Program.Open();
		Engine.Frame();
		Assert.Equal("Enable Recording", rec.rt.text);
		// Each OnDis flips the label, recenabled and the ren pref. Starting from 0, one press
		// gives 1 and the next gives 0 again.
		rec.OnDis();
		Assert.Equal("Disable Recording", rec.rt.text);
		Assert.Equal(1, PlayerPrefs.GetInt("ren"));
		rec.OnDis();
		Assert.Equal(0, endirec.recenabled);
		Assert.Equal(0, PlayerPrefs.GetInt("ren", 1));
	}
}
