// The start: does the part that Unity and its scenes would do. It builds scene 0 (the menu) and
// scene 1 (a level) from the game's real classes, sets their inspector fields, hands in button
// presses, touches and contacts, and runs frames through the engine stand-in of stubs/.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;
using Soomla.Store.IAP;
using Object = UnityEngine.Object;

/// <summary>Its scene builders serve the tests too.</summary>
public static class Program
{
	/// <summary>
	/// Objects built by Obj since the last Open. Open activates each one in build order and then
	/// empties the list, so the next scene starts with none. Objects made by Hidden never join this
	/// list, so they stay inactive.
	/// </summary>
	static readonly List<GameObject> scene = new List<GameObject>();
	/// <summary>
	/// The five item ids that JalvizoAssets lists, in its order. Balances prints one balance for
	/// each id.
	/// </summary>
	static readonly string[] mallets = new JalvizoAssets().GetGoods().Select(g => g.ItemId).ToArray();

	/// <summary>A scene object: built inactive, so that Awake runs once its fields are set.</summary>
	public static GameObject Obj(string name, Vector3 position = new Vector3(), GameObject parent = null)
	{
		// The object is built through Hidden, so AddComponent's Wake returns early while it is
		// inactive. No Awake runs until Open, by which time the caller has filled in the fields.
		GameObject o = Hidden(name);
		o.transform.position = position;
		// The position is set first, and the parent setter keeps the world position, so the
		// argument stays a world position under any parent. A null parent leaves the object at the
		// root.
		o.transform.parent = parent?.transform;
		scene.Add(o);
		return o;
	}

	/// <summary>Awake for the whole scene, as a scene load does.</summary>
	public static void Open()
	{
		// SetActive(true) wakes the object and its active children. A child listed after its
		// parent is still inactive when the parent wakes, so it gets its own Awake when its turn
		// comes. The awoken flag limits each Awake to one call.
		scene.ForEach(o => o.SetActive(true));
		scene.Clear();
	}

	/// <summary>A panel or prefab, which stays hidden.</summary>
	public static GameObject Hidden(string name)
	{
		// The constructor registers the object with the engine, so Find can return it once it is
		// active, and a scene load removes it unless it is kept. It never joins the scene list, so
		// Open never shows it.
		GameObject o = new GameObject(name);
		o.SetActive(false);
		return o;
	}

	public static Text Label(string name, string text = "")
	{
		Text t = Obj(name).AddComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// The renderer, collider and body are added before T, and none of them wakes until Open, so
	/// T's Awake can find all three through GetComponent.
	/// </summary>
	public static T Ball<T>(GameObject o) where T : Component, new()
	{
		o.AddComponent<SpriteRenderer>();
		o.AddComponent<SphereCollider>();
		o.AddComponent<Rigidbody>();
		return o.AddComponent<T>();
	}

	/// <summary>A paddle: a solid collider that pops bubbles, and a trigger that hears balls; returns the trigger.</summary>
	public static SphereCollider Paddle(GameObject o)
	{
		// There are two SphereColliders: GetComponent returns the first, solid one, and this
		// method returns the trigger. A contact that involves the trigger reaches the object's
		// scripts as OnTriggerEnter; one between the solid collider and another solid collider
		// arrives as OnCollisionEnter.
		o.AddComponent<AudioSource>();
		o.AddComponent<Rigidbody>();
		o.AddComponent<SphereCollider>();
		SphereCollider sense = o.AddComponent<SphereCollider>();
		sense.isTrigger = true;
		// Resources.Load gives a blank clip named "mallethit", which is the name printed in the
		// log line when that clip is played.
		o.AddComponent<malletsound>().m1 = Resources.Load<AudioClip>("mallethit");
		o.AddComponent<grdrag>();
		return sense;
	}

	/// <summary>The music prefab: its clone is the playing music, "mainaudio(Clone)".</summary>
	public static GameObject MusicPrefab()
	{
		// The prefab stays inactive, so its own components never wake and Find never returns it.
		// Instantiate copies the components with their awoken flags cleared and wakes the copy,
		// which is active and named "mainaudio(Clone)".
		GameObject prefab = Hidden("mainaudio");
		prefab.AddComponent<AudioSource>();
		prefab.AddComponent<ddes>();
		return prefab;
	}

	static void Say(string what) => Console.WriteLine("== " + what);

	/// <summary>
	/// The store must already hold these goods, or GetItemBalance throws KeyNotFoundException.
	/// </summary>
	static string Balances() => string.Join(", ", mallets.Select(m => m + " " + StoreInventory.GetItemBalance(m)));

	/// <summary>
	/// For each button, prints butord and its sprite's name, or "hidden" when the button is
	/// inactive. Find only sees objects that are active in the hierarchy, so the last part reports
	/// whether "after level 1" is active.
	/// </summary>
	static string Levels(buttext[] buttons)
	{
		return string.Join(", ", buttons.Select(b => b.butord + (b.gameObject.activeSelf ? " " + b.GetComponent<Image>().sprite.name : " hidden")))
			+ "; shown after level 1: " + (GameObject.Find("after level 1") != null);
	}

	/// <summary>
	/// Stops at the first frame that loads a level and returns that level's index, so the caller
	/// can build the scene before any more frames run. The load has already removed every object
	/// whose root is not kept. Returns -1 when no load happens within the given number of frames.
	/// </summary>
	static int Run(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			int loaded = Engine.Frame();
			if (loaded >= 0)
				return loaded;
		}
		return -1;
	}

	static void Main()
	{
		// The clone made here exists before the menu opens, while the prefab itself goes to
		// Audioset. After the level load, Main looks the clone up by name, because only objects
		// whose root is kept survive a load.
		GameObject musicPrefab = MusicPrefab();
		Object.Instantiate(musicPrefab, new Vector3(), Quaternion.identity);
		buttext[] buttons = Menu(musicPrefab, out inputstore profile, out googlesocial social);
		// The first frame runs Start for every component, after the Awakes that Open ran.
		Run(1);
		Say("scene 0: data panel shown " + profile.dpan.activeSelf + "; store: " + Balances());
		Say("level buttons: " + Levels(buttons));
		Say("recording button reads " + GameObject.Find("reclabel").GetComponent<Text>().text);

		// Tomorrow's month and day go into the fields; AddDays rolls the last day of a month over
		// into the next month.
		DateTime birthday = DateTime.Today.AddDays(1);
		profile.nm.text = "Ada";
		// InputField.text writes to the Text set as its textComponent, so the field and that label
		// share one string.
		profile.mf.text = birthday.Month.ToString();
		profile.df.text = birthday.Day.ToString();
		profile.yf.text = "1992";
		// The handlers are called directly, the way a button press would call them.
		profile.onokay();
		Say("OK pressed: thanks shown " + profile.ty.activeSelf + ", data panel shown " + profile.dpan.activeSelf + ", saved " + PlayerPrefs.GetString("pname", "") + " " + PlayerPrefs.GetInt("bm", 0) + "/" + PlayerPrefs.GetInt("bd", 0) + "/" + PlayerPrefs.GetInt("by", 0));
		social.OnSignIn();
		Say("sign-in pressed: button reads " + social.stext.text);
		GameObject.Find("store").GetComponent<buyma>().Onmalletsbuy("redmallet");
		Say("red mallet bought: store " + Balances());

		GameObject.Find("play").GetComponent<gameplay>().gplay(1);
		// Run(500) prints -1 if no load happens within 500 frames.
		Say("level 1 pressed: scrolling, scene " + Run(500) + " loads; the music kept: " + (GameObject.Find("mainaudio(Clone)") != null));

		// The load removed the menu's objects, so scene 1 is built fresh. PlayerPrefs, the store
		// balances and the game's statics carry over.
		SphereCollider sense = Level(out GameObject[] bubbles, out GameObject ball, out GameObject clear);
		GameObject paddle = sense.gameObject;
		Run(1);
		Say("scene 1: paddle at " + paddle.transform.position + ", mallet counts " + GameObject.Find("redcount").GetComponent<Text>().text);

		// With the paddle at (0, -8), a 480 by 800 screen and orthographicSize 16, one pixel is 2
		// * 16 / 800 = 0.04 world units, so the finger starts at (240, 200).
		Vector2 finger = (Vector2)Camera.main.WorldToScreenPoint(paddle.transform.position);
		Input.touches = new[] { new Touch { position = finger, phase = TouchPhase.Began, tapCount = 1 } };
		Run(1);
		// Ten Moved touches of 10 pixels each make 100 pixels, which is 4 world units at 0.04
		// units per pixel.
		for (int i = 1; i <= 10; i++)
		{
			Input.touches = new[] { new Touch { position = new Vector2(finger.x, finger.y + 10 * i), deltaPosition = new Vector2(0, 10), phase = TouchPhase.Moved } };
			Run(1);
		}
		// Input.touches keeps its value until it is replaced, so an empty array is needed to end
		// the drag; otherwise the last Moved touch would repeat every frame.
		Input.touches = new Touch[0];
		Run(1);
		Say("dragged 100 pixels up: paddle at " + paddle.transform.position);

		// Both colliders are solid, so each side's scripts get OnCollisionEnter with the relative
		// velocity. Any Destroy they ask for happens at the end of the next frame.
		foreach (GameObject bubble in bubbles)
			Engine.Contact(paddle.GetComponent<SphereCollider>(), bubble.GetComponent<SphereCollider>());
		Run(1);
		Say("paddle hit the bubbles: popped " + levclear.bcl + ", orange saved " + PlayerPrefs.GetInt("orange", 0));

		// The trigger contact comes first, as OnTriggerEnter, and then the solid one, as
		// OnCollisionEnter.
		Engine.Contact(sense, ball.GetComponent<SphereCollider>());
		Engine.Contact(paddle.GetComponent<SphereCollider>(), ball.GetComponent<SphereCollider>());
		ball.GetComponent<Rigidbody>().velocity = new Vector3(0, 30, 0);
		// At 30 units a second, each running frame moves the ball 0.6 units. At time scale 0 the
		// frame skips all movement, so the loop ends when the clear panel shows or after 100
		// frames.
		for (int i = 0; i < 100 && !clear.activeSelf; i++)
			Run(1);
		Say("ball rose past the top: red saved " + PlayerPrefs.GetInt("red", 0) + "; clear panel shown " + clear.activeSelf + ", time scale " + Time.timeScale);
		Say("level cleared: best level " + PlayerPrefs.GetInt("lclr", 0) + ", next level " + pins.lord + ", first tries " + PlayerPrefs.GetInt("lfir", 0));

		// lolev(0) asks for scene 0, and the load happens at the end of the next frame.
		clear.GetComponent<llev>().lolev(0);
		Say("menu pressed: scene " + Run(1) + " loads");
		// The menu is rebuilt from scratch with the same prefab, while PlayerPrefs keep what the
		// level saved.
		buttons = Menu(musicPrefab, out profile, out social);
		Run(1);
		Say("scene 0: level buttons: " + Levels(buttons));
	}

	/// <summary>Scene 0: music and audio settings, profile, sign-in, store, recording and level select.</summary>
	public static buttext[] Menu(GameObject musicPrefab, out inputstore profile, out googlesocial social)
	{
		// mainaud gets the prefab, not the clone that Main made.
		Audioset audio = Obj("audio").AddComponent<Audioset>();
		audio.audpan = Hidden("audiopanel");
		audio.mainaud = musicPrefab;

		// Each InputField's textComponent must be set before its text is read or written, because
		// text goes straight through to it.
		profile = Obj("profile").AddComponent<inputstore>();
		profile.nm = Label("name");
		profile.m = Label("month");
		profile.d = Label("day");
		profile.y = Label("year");
		profile.mf = Obj("monthfield").AddComponent<InputField>();
		profile.mf.textComponent = profile.m;
		profile.df = Obj("dayfield").AddComponent<InputField>();
		profile.df.textComponent = profile.d;
		profile.yf = Obj("yearfield").AddComponent<InputField>();
		profile.yf.textComponent = profile.y;
		// Panels made by Hidden stay inactive after Open, and their scripts wake only when
		// something shows them.
		profile.env = Hidden("errorpanel");
		profile.dpan = Hidden("datapanel");
		profile.ty = Hidden("thankspanel");

		social = Obj("social").AddComponent<googlesocial>();
		social.stext = Label("signlabel", "Sign In");
		Obj("store").AddComponent<buyma>();
		Obj("recording").AddComponent<endirec>().rt = Label("reclabel");
		Obj("achievements").AddComponent<achivement>();

		// Three level buttons, each with an Image and a child Text that holds its number, from 1
		// to 3.
		buttext[] buttons = new buttext[3];
		for (int n = 1; n <= 3; n++)
		{
			GameObject b = Obj("level " + n);
			b.AddComponent<Image>();
			Text number = Obj("number", parent: b).AddComponent<Text>();
			number.text = n.ToString();
			buttons[n - 1] = b.AddComponent<buttext>();
		}
		// k is set before Open, so it is in place when the scripts wake.
		Obj("after level 1").AddComponent<nextactive>().k = 1;
		Obj("epo");
		Obj("play").AddComponent<gameplay>();
		Open();
		return buttons;
	}

	/// <summary>Scene 1: the paddle and its joint, the level's bubbles and ball, the panels and the mallet buttons.</summary>
	public static SphereCollider Level(out GameObject[] bubbles, out GameObject ball, out GameObject clear)
	{
		// Once the scene is open, the tests find this object under the name "greenpaddle".
		SphereCollider sense = Paddle(Obj("paddle", new Vector3(0, -8, 0)));
		// The joint sits at the paddle's place. On each running frame the engine moves a joint's
		// connectedBody onto the joint; connectedBody stays null until a script sets it, and the
		// tests find this object as "padjoint".
		GameObject joint = Obj("joint", new Vector3(0, -8, 0));
		joint.AddComponent<FixedJoint>();
		joint.AddComponent<Drag>();

		GameObject level = Obj("level");
		// Its children are the three bubbles and the ball, four in all.
		level.AddComponent<levclear>();
		bubbles = new GameObject[3];
		for (int i = 0; i < 3; i++)
			bubbles[i] = Ball<destroy>(Obj("bubble", new Vector3(-4 + 4 * i, 5, 0), level)).gameObject;
		ball = Ball<Ballscript>(Obj("ball", new Vector3(0, 0, 0), level)).gameObject;
		ball.GetComponent<Ballscript>().clipb = Resources.Load<AudioClip>("ballhit");

		// These panels are built hidden, so lfshift, lcshift and llev wake only when their panel
		// is first shown, and they start on the frame after that.
		levfail fail = Obj("levfail").AddComponent<levfail>();
		fail.lf = Hidden("failpanel");
		lfshift shift = fail.lf.AddComponent<lfshift>();
		shift.stuc = Hidden("skippanel");
		shift.str = Hidden("sharepanel");
		// The same hidden object is assigned to fail.lc and also handed back as clear.
		fail.lc = clear = Hidden("clearpanel");
		lcshift prompt = clear.AddComponent<lcshift>();
		prompt.pt = Label("prompttext");
		prompt.prompt = Hidden("prompt");
		clear.AddComponent<llev>();
		fail.rew = Hidden("rewardpanel");
		fail.rt = Label("rewardtext");

		malltbuttons m = Obj("mallets").AddComponent<malltbuttons>();
		// The mallets are built hidden, like prefabs: their scripts never wake, and only their
		// transforms are handed to malltbuttons.
		m.redm = Paddle(Hidden("redm")).transform;
		m.bluem = Paddle(Hidden("bluem")).transform;
		m.purplem = Paddle(Hidden("purplem")).transform;
		m.sgm = Paddle(Hidden("sgm")).transform;
		m.lgm = Paddle(Hidden("lgm")).transform;
		m.redt = Label("redcount");
		m.bluet = Label("bluecount");
		m.purt = Label("purplecount");
		m.smgt = Label("smgcount");
		m.smprt = Label("sprcount");
		m.redb = Obj("redbutton").AddComponent<Button>();
		m.blb = Obj("bluebutton").AddComponent<Button>();
		m.pub = Obj("purplebutton").AddComponent<Button>();
		m.sgb = Obj("smgbutton").AddComponent<Button>();
		m.spb = Obj("sprbutton").AddComponent<Button>();
		m.box = Obj("box");
		// Open wakes the whole scene in build order, paddle first.
		Open();
		return sense;
	}
}
