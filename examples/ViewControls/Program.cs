// Example: loads ViewControls.view on the engine stand-in, lets its Lua view (ViewControls.lua, run
// through the ToLua stand-in) bind its data, then drives each view control once and prints what it did.
using System;
using System.Collections.Generic;
using LuaInterface;
using UI;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Main sets this to the loaded view's root. Go and Get search below it, so their paths leave
	/// out "ViewControls/", while EngineHost.Click and Drag take the full path. If Go finds
	/// nothing, Get throws.
	/// </summary>
	static Transform s_root;
	static GameObject Go(string path) => s_root.Find(path)?.gameObject;
	static T Get<T>(string path) => Go(path).GetComponent<T>();
	static string Alpha(string path) => Get<Image>(path).color.a.ToString("0.0");

	/// <summary>
	/// These are the row objects shown at the last Rows call. Rows marks a row "(kept)" when its
	/// object was shown then too.
	/// </summary>
	static readonly List<GameObject> s_rows = new List<GameObject>();

	/// <summary>The rows the recycle grid shows, by index; "(kept)" marks an object shown before too.</summary>
	static string Rows()
	{
		// Keying by the item's Index prints rows in index order, whatever order the children are
		// in.
		var rows = new SortedDictionary<int, string>();
		var shown = new List<GameObject>();
		foreach (Transform t in Go("List/Rows").transform)
		{
			rows[t.GetComponent<UI_RecycleGridItem>().Index] = t.GetComponent<Text>().text + (s_rows.Contains(t.gameObject) ? " (kept)" : "");
			shown.Add(t.gameObject);
		}
		// The list is replaced only after the loop, so every row is checked against the previous
		// call's set.
		s_rows.Clear();
		s_rows.AddRange(shown);
		return string.Join(", ", rows.Values);
	}

	static void Tabs(string when)
	{
		Console.WriteLine("{0}: state {1}, shop panel {2}, bag panel {3}, tab alphas shop {4} bag {5}", when,
			Get<UI_Controller>("Tabs").CurrentControlInfo.Name, Go("Tabs/ShopPanel").activeSelf, Go("Tabs/BagPanel").activeSelf,
			Alpha("Tabs/ShopTab"), Alpha("Tabs/BagTab"));
	}

	static void Checks(string when)
	{
		var states = new List<string>();
		foreach (string name in new[] { "Sound", "Music", "Vibrate" })
			states.Add(name + " " + Get<UI_ViewCheck>("Options/" + name).Controller.CurrentControlInfo.Name);
		Console.WriteLine(when + ": " + string.Join(", ", states));
	}

	/// <summary>
	/// This is the hero's heading about the vertical axis in degrees, from atan2(x, z). Facing +z
	/// gives 0 and facing +x gives 90.
	/// </summary>
	static double Turn() { Vector3 f = Go("Model/Hero").transform.rotation * Vector3.forward; return Math.Atan2(f.x, f.z) * 180 / Math.PI; }

	static void Main()
	{
		GameObject root = EngineHost.LoadView(AppContext.BaseDirectory + "ViewControls.view");
		s_root = root.transform;
		// One frame runs first, so the view's components have started before the tabs are read.
		EngineHost.Frame();
		Tabs("tabs at start");
		Assert(EngineHost.Click("ViewControls/Tabs/BagTab"));
		Tabs("tabs after a click on the bag tab");

		Checks("checks at start");
		Assert(EngineHost.Click("ViewControls/Options/Music"));
		Checks("checks after a click on Music");
		Assert(EngineHost.Click("ViewControls/Options/Music"));
		Checks("checks after a second click on Music");

		// The Lua file is named with no folder, so the Lua folder is set to the program's folder
		// before the state starts.
		LuaConst.luaDir = AppContext.BaseDirectory;
		var lua = new LuaState();
		lua.Start();
		lua.DoFile("ViewControls.lua");
		lua.GetFunction("ShowView").Call(root);
		// A frame after ShowView lets the bindings made in Lua show before the label and rows are
		// read.
		EngineHost.Frame();
		Console.WriteLine("label bound from Lua: " + Get<Text>("Coins").text);
		Console.WriteLine("scroll view rows from a Lua table of 8: " + Rows());
		Assert(EngineHost.Drag("ViewControls/List", 0, 75));
		Console.WriteLine("after dragging the list up 75: " + Rows());

		var cards = Get<UI_Grid>("Pager/Centre/Cards");
		cards.OnRenderItem = (item, data) => item.GetComponent<Text>().text = "Card " + data;
		cards.SetData(new List<int> { 1, 2, 3, 4, 5 });
		var x = new List<string>();
		for (int i = 0; i < cards.Count; i++)
			x.Add(cards.GetChild(i).GetComponent<Text>().text + " x=" + ((RectTransform)cards.GetChild(i).transform).anchoredPosition.x);
		Console.WriteLine("grid of a list: size {0}, {1}", cards.RectTransform.sizeDelta, string.Join(", ", x));
		// This is the pager's world x. The distance printed below is the centred card's position
		// minus it, so 0.0 means the card sits exactly in the centre.
		float centre = Go("Pager").transform.position.x;
		Assert(EngineHost.Drag("ViewControls/Pager/Centre", -100, 0));
		// 0.7 s gives the centring time to move after the drag ends.
		EngineHost.Run(0.7f);
		var onChild = Get<UI_CenterOnChild>("Pager/Centre");
		Console.WriteLine("centre on child after a drag of -100: index {0} ({1}), {2:0.0} from the centre", onChild.CurrentIndex,
			cards.GetChild(onChild.CurrentIndex).GetComponent<Text>().text, cards.FindChildPosition(onChild.CurrentIndex).x - centre);

		Assert(EngineHost.Drag("ViewControls/Guide", -150, 0));
		EngineHost.Run(2f);
		Console.WriteLine("guide after a drag of -150: page position {0:0.00}, enter shown {1}, tip shown {2}",
			Get<ScrollRect>("Guide").horizontalNormalizedPosition, Go("Guide/Enter").activeSelf, Go("Guide/Tip").activeSelf);

		double before = Turn();
		Assert(EngineHost.Drag("ViewControls/Model", 60, 0));
		// (d + 540) % 360 - 180 folds the difference into [-180, 180). For example, going from 170
		// to -170 gives d = -340, then 200 % 360 = 200, and 200 - 180 = 20 degrees.
		Console.WriteLine("unit texture: a drag of 60 turned the model by {0:0} degrees", (Turn() - before + 540) % 360 - 180);

		Assert(EngineHost.Drag("ViewControls/Volume", 80, 0));
		Console.WriteLine("slider with SliderNoDrag after a drag: value {0}", Get<Slider>("Volume").value);

		Go("Hint").SetActive(true);
		Console.WriteLine("hint shown: " + Get<Text>("Hint").text);
		EngineHost.Run(1.2f);
		// Go gives null once the hint is no longer found under the root.
		Console.WriteLine("hint after 1.2 s: " + (Go("Hint") == null ? "gone" : "still shown"));
	}

	/// <summary>
	/// Click and Drag return false when they find no active object at the path. Throwing stops the
	/// example at the first control it could not reach.
	/// </summary>
	static void Assert(bool done)
	{
		if (!done)
			throw new InvalidOperationException("no active object to click or drag");
	}
}
