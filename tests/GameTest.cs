using System;
using System.IO;
using Soomla.Store;
using Soomla.Store.IAP;
using UnityEngine;
using Xunit;

// The game keeps its state in statics and PlayerPrefs: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a new install: no objects, no prefs, the game's statics at their start values.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		Screen.width = 480;
		Screen.height = 800;
		Audioset.mus = Audioset.sou = 1;
		pins.lord = buttext.lcl = levclear.bcl = 0;
		levfail.lec = levfail.lfail = false;
		levfail.r = levfail.b = levfail.sg = 0;
		achivement.rb = achivement.bb = achivement.ob = achivement.pb = 0;
		restoremallet.wm = buyma.init = 0;
		endirec.recenabled = 1;
		SoomlaStore.Initialize(new JalvizoAssets());
	}

	/// <summary>What the game logs while it acts.</summary>
	protected static string Log(Action act)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			act();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	protected static void Touches(TouchPhase phase, Vector2 position, Vector2 delta = new Vector2())
	{
		Input.touches = new[] { new Touch { phase = phase, position = position, deltaPosition = delta, tapCount = 1 } };
		Engine.Frame();
	}

}
