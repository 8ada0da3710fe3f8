// Stand-in for the console's SDK (OuyaSDK), which can't be had here: it keeps the listeners that the game
// registers, lets the console's side (the start, a test) raise each system event to them, and stands in for
// the console's store, which answers unpaid: only a test's own call sets answerPaid.
using System.Collections.Generic;
using UnityEngine;

public static class OuyaSDK
{
	public interface IMenuButtonUpListener { void OuyaMenuButtonUp(); }
	public interface IMenuAppearingListener { void OuyaMenuAppearing(); }
	public interface IPauseListener { void OuyaOnPause(); }
	public interface IResumeListener { void OuyaOnResume(); }

	static List<IMenuButtonUpListener> menuButtonUp = new List<IMenuButtonUpListener>();
	static List<IMenuAppearingListener> menuAppearing = new List<IMenuAppearingListener>();
	static List<IPauseListener> pause = new List<IPauseListener>();
	static List<IResumeListener> resume = new List<IResumeListener>();

	public static void registerMenuButtonUpListener(IMenuButtonUpListener listener) { menuButtonUp.Add(listener); }
	public static void unregisterMenuButtonUpListener(IMenuButtonUpListener listener) { menuButtonUp.Remove(listener); }
	public static void registerMenuAppearingListener(IMenuAppearingListener listener) { menuAppearing.Add(listener); }
	public static void unregisterMenuAppearingListener(IMenuAppearingListener listener) { menuAppearing.Remove(listener); }
	public static void registerPauseListener(IPauseListener listener) { pause.Add(listener); }
	public static void unregisterPauseListener(IPauseListener listener) { pause.Remove(listener); }
	public static void registerResumeListener(IResumeListener listener) { resume.Add(listener); }
	public static void unregisterResumeListener(IResumeListener listener) { resume.Remove(listener); }

	// The console's side: the menu button comes up and the console's menu appears, or the game is paused
	// or resumed.
	public static void onMenuButtonUp()
	{
		foreach (IMenuButtonUpListener listener in menuButtonUp.ToArray()) listener.OuyaMenuButtonUp();
		foreach (IMenuAppearingListener listener in menuAppearing.ToArray()) listener.OuyaMenuAppearing();
	}

	public static void onPause() { foreach (IPauseListener listener in pause.ToArray()) listener.OuyaOnPause(); }
	public static void onResume() { foreach (IResumeListener listener in resume.ToArray()) listener.OuyaOnResume(); }

	// The store: nothing can be paid for here.
	public static bool answerPaid;

	public static bool requestPurchase(string purchasable)
	{
		Engine.Print("store: " + purchasable + (answerPaid ? " paid" : " unpaid"));
		return answerPaid;
	}
}
