/*
 * Builds small views from the indented text form, with one object per line and its components
 * after colons. It checks how the UI controls behave in them: a controller switching alpha and
 * visibility states, a check group, grid size and layout, recycling grids under scrolling, and two
 * pagers. Load turns the text into objects, EngineHost.Click and Drag act as input, and
 * EngineHost.Frame or Run lets the components update before the asserts. Each test resets the host
 * before and after.
 */
using System.Collections.Generic;
using System.IO;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The view controls as a view holds them (the plain view form of the engine stand-in).
public class ViewControlTests
{
	/// <summary>
	/// LoadView takes a file path, so the text goes through a temp file. The file is deleted in
	/// finally even when loading throws.
	/// </summary>
	static GameObject Load(string view)
	{
		string file = Path.GetTempFileName();
		File.WriteAllText(file, view);
		try { return EngineHost.LoadView(file); }
		finally { File.Delete(file); }
	}

	/// <summary>
	/// Reads the alpha of the Image at a path under root. It throws if the path or the Image is
	/// missing.
	/// </summary>
	static float Alpha(GameObject root, string path) => root.transform.Find(path).GetComponent<Image>().color.a;

	[Fact]
	public void AClickSwitchesTheControllerAndItsStatesFollowFromTheFirstState()
	{
		EngineHost.Reset();
		try
		{
			GameObject tabs = Load(@"
Tabs
  :RectTransform
  :UI_Controller ControlInfos=[{Name=Shop} {Name=Bag}] CurrentControlInfo={Name=Shop}
  ShopTab
    :Image color=1,1,1,0.4
    :UI_StateAlpha Controller=@ WhenNames=[Shop] Alpha=1
  BagTab
    :Image color=1,1,1,0.4
    :UI_StateAlpha Controller=@ WhenNames=[Bag] Alpha=1
    :UI_ClickController Controller=@ ControlName=Bag
  BagPanel
    :UI_StateVisible Controller=@ WhenNames=[Bag]
");
			// The first state applies as the states wake, the alpha one included.
			Assert.Equal(1f, Alpha(tabs, "ShopTab"));
			// BagTab keeps the 0.4 from its Image because its state names only Bag. The tolerance
			// allows for 0.4 not being exact in float.
			Assert.Equal(0.4f, Alpha(tabs, "BagTab"), 4);
			Assert.False(tabs.transform.Find("BagPanel").gameObject.activeSelf);

			// BagTab's UI_ClickController sets the controller to Bag, and every state bound to it
			// then follows the new name.
			Assert.True(EngineHost.Click("Tabs/BagTab"));

			Assert.Equal("Bag", tabs.GetComponent<UI_Controller>().CurrentControlInfo.Name);
			Assert.Equal(0.4f, Alpha(tabs, "ShopTab"), 4);
			Assert.Equal(1f, Alpha(tabs, "BagTab"));
			Assert.True(tabs.transform.Find("BagPanel").gameObject.activeSelf);
		}
		finally
		{
			EngineHost.Reset();
		}
	}

	[Fact]
	public void ACheckGroupKeepsOneCheckSelected()
	{
		EngineHost.Reset();
		try
		{
			GameObject options = Load(@"
Options
  :RectTransform
  Sound
    :UI_ViewCheck
  Music
    :UI_ViewCheck
  Group
    :UI_ViewCheckGroup SelectedIndex=0 UIChecks=[@Sound @Music]
");
			UI_ViewCheck sound = options.transform.Find("Sound").GetComponent<UI_ViewCheck>();
			UI_ViewCheck music = options.transform.Find("Music").GetComponent<UI_ViewCheck>();
			// SelectedIndex=0 selects the first check in UIChecks, so Sound starts checked and
			// Music unchecked.
			Assert.Equal("OnCheck", sound.Controller.CurrentControlInfo.Name);
			Assert.Equal("OnUnCheck", music.Controller.CurrentControlInfo.Name);

			Assert.True(EngineHost.Click("Options/Music"));
			Assert.Equal("OnUnCheck", sound.Controller.CurrentControlInfo.Name);
			Assert.Equal("OnCheck", music.Controller.CurrentControlInfo.Name);
			// The group reports the clicked check as its selection.
			Assert.Same(music, options.transform.Find("Group").GetComponent<UI_ViewCheckGroup>().GetCurrentSelectedItem());

			// Clicking the selected check again does not clear it.
			Assert.True(EngineHost.Click("Options/Music"));
			Assert.Equal("OnCheck", music.Controller.CurrentControlInfo.Name);
		}
		finally
		{
			EngineHost.Reset();
		}
	}

	[Fact]
	public void AGridSizesItselfAndPlacesItemsWithPaddingBetweenThem()
	{
		EngineHost.Reset();
		try
		{
			GameObject root = Load(@"
Root
  :RectTransform
  Templates inactive
    Item
      :UI_ComponentBase
  Grid
    :UI_Grid Prefab=@Templates/Item ItemWidth=100 ItemHeight=50 Padding=10 PerLineItemCount=2
  Arc
    :RectTransform
    :UI_ParabolaGrid Prefab=@Templates/Item DisplayItemCount=11
");
			UI_Grid grid = root.transform.Find("Grid").GetComponent<UI_Grid>();
			var data = new List<int> { 1, 2, 3, 4, 5 };

			// Horizontal: rows of two, so 5 items make 3 rows of up to 2 columns.
			grid.SetData(data);
			// Two per row of 100 plus one padding of 10 gives a width of 210. Three rows of 50
			// plus two paddings of 10 give a height of 170.
			Assert.Equal(new Vector2(210, 170), grid.RectTransform.sizeDelta);
			// Index 3 is row 1, column 1. Its centre is at x = 110 + 50 = 160 and y = -(60 + 25) =
			// -85, measured from the top-left.
			var item3 = (RectTransform)grid.GetChild(3).transform;
			Assert.Equal(new Vector2(160, -85), item3.anchoredPosition);

			// Vertical: columns of two, so 5 items make 3 columns of up to 2 rows.
			grid.GridAlignment = GridAlignment.Vertical;
			grid.SetData(data);
			// With the same arithmetic turned over, three columns give 3 × 100 + 2 × 10 = 320, and
			// two rows give 2 × 50 + 10 = 110.
			Assert.Equal(new Vector2(320, 110), grid.RectTransform.sizeDelta);

			// An arc of 11 shown items (steps of a tenth, not exact in float) has them all, and a hidden one past each end.
			UI_ParabolaGrid arc = root.transform.Find("Arc").GetComponent<UI_ParabolaGrid>();
			arc.SetData(data);
			Assert.Equal(13, arc.transform.childCount);
		}
		finally
		{
			EngineHost.Reset();
		}
	}

	[Fact]
	public void ADynamicCheckGroupKeepsTheClickedRowCheckedWhenItsRowsAreRenderedAgain()
	{
		EngineHost.Reset();
		try
		{
			GameObject root = Load(@"
Root
  :RectTransform
  Templates inactive
    Row
      :UI_ViewCheck
  Clip
    :RectTransform sizeDelta=100,200
    Rows
      :RectTransform anchorMin=0,1 anchorMax=0,1
      :UI_ViewDynamicCheckGroup Prefab=@Templates/Row ItemWidth=100 ItemHeight=100 PerLineItemCount=1
");
			// The clip is 200 high and each row is 100 high with one per line, so only the first
			// few of the ten rows are created as objects.
			Transform rows = root.transform.Find("Clip/Rows");
			rows.GetComponent<UI_ViewDynamicCheckGroup>().SetData(new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 });
			// Recycled objects move between data indexes, so a row is found by its
			// UI_RecycleGridItem index, not by its name.
			System.Func<int, string> state = index =>
			{
				foreach (Transform t in rows)
					if (t.GetComponent<UI_RecycleGridItem>().Index == index)
						return t.GetComponent<UI_ViewCheck>().Controller.CurrentControlInfo.Name;
				return null;
			};
			// The rows are renamed after their index so Click can reach row 1 by path.
			foreach (Transform t in rows)
				t.name = "Row" + t.GetComponent<UI_RecycleGridItem>().Index;

			Assert.True(EngineHost.Click("Root/Clip/Rows/Row1"));
			Assert.Equal("OnUnCheck", state(0));
			Assert.Equal("OnCheck", state(1));

			// Scrolled down by one and a half rows: rows 1 to 3 are rendered again.
			((RectTransform)rows).anchoredPosition = new Vector2(0, 150);
			// The frame lets the group see the new content position and render the rows now in
			// view.
			EngineHost.Frame();
			// The check follows the data index, not the object, so row 1 stays checked and row 2
			// stays unchecked after the rows are rendered again.
			Assert.Equal("OnCheck", state(1));
			Assert.Equal("OnUnCheck", state(2));
		}
		finally
		{
			EngineHost.Reset();
		}
	}

	// A centre-on-child pager leaves its grid where it is until a drag; the guide steps one page
	// forward a drag, and one back.
	[Fact]
	public void ThePagersStayPutUntilADragThenStepOnePageEitherWay()
	{
		EngineHost.Reset();
		try
		{
			GameObject root = Load(@"
Root
  :RectTransform
  :Canvas
  Pager
    :RectTransform sizeDelta=300,100
    :ScrollRect
    Centre
      :RectTransform sizeDelta=300,100
      :UI_CenterOnChild Grid=@Pager/Centre/Cards
      Cards
        :RectTransform anchoredPosition=-40,0
        :UI_Grid Prefab=@Templates/Card ItemWidth=100 ItemHeight=100 Padding=20 GridAlignment=Vertical
  Guide
    :RectTransform sizeDelta=300,200
    :ScrollRect content=@Guide/Pages vertical=false
    :GuideScrollRect getInButton=@Guide/Enter tip=@Guide/Tip
    Pages
      :RectTransform sizeDelta=1200,200
    Enter inactive
      :Text text=""Enter""
    Tip
      :Text text=""Swipe to read on""
  Templates inactive
    Card
      :Text
      :UI_ComponentBase
");
			Transform cards = root.transform.Find("Pager/Centre/Cards");
			cards.GetComponent<UI_Grid>().SetData(new List<int> { 1, 2, 3 });
			// Half a second with no drag must leave the cards at the -40 given in the view.
			EngineHost.Run(0.5f);
			Assert.Equal(-40f, cards.localPosition.x);

			ScrollRect guide = root.transform.Find("Guide").GetComponent<ScrollRect>();
			Assert.True(EngineHost.Drag("Root/Guide", -150, 0));
			// The pages are 1200 wide in a 300-wide viewport, leaving 900 to scroll. One page of
			// 300 is therefore about 0.33 of the normalised position.
			EngineHost.Run(2f);
			Assert.Equal(0.33f, guide.horizontalNormalizedPosition, 2);
			Assert.True(EngineHost.Drag("Root/Guide", 150, 0));
			EngineHost.Run(2f);
			// The drag back returns the guide to the first page at 0.
			Assert.Equal(0f, guide.horizontalNormalizedPosition, 2);
			// Enter stays hidden, because the guide never reached its last page.
			Assert.False(root.transform.Find("Guide/Enter").gameObject.activeSelf);
		}
		finally
		{
			EngineHost.Reset();
		}
	}

	[Fact]
	public void ARecycleGridKeepsTheItemsStillInViewWhenItsContentMoves()
	{
		EngineHost.Reset();
		try
		{
			GameObject root = Load(@"
Root
  :RectTransform
  Templates inactive
    Row
      :Text
  Clip
    :RectTransform sizeDelta=100,200
    Rows
      :RectTransform anchorMin=0,1 anchorMax=0,1
      :UI_RecycleGrid Prefab=@Templates/Row ItemWidth=100 ItemHeight=100 PerLineItemCount=1
");
			Transform rows = root.transform.Find("Clip/Rows");
			UI_RecycleGrid grid = rows.GetComponent<UI_RecycleGrid>();
			var rendered = new List<int>();
			// Records the index of each item the grid renders, in order.
			grid.OnRenderItem.Add((sender, context) => rendered.Add(((UI_GridContext)context).Index));
			// Collects the shown rows by index. A duplicate index would throw here, so two rows
			// showing the same item fail the test.
			System.Func<Dictionary<int, GameObject>> shown = () =>
			{
				var items = new Dictionary<int, GameObject>();
				foreach (Transform t in rows)
					if (t.GetComponent<UI_RecycleGridItem>() is UI_RecycleGridItem item)
						items.Add(item.Index, t.gameObject);
				return items;
			};

			grid.SetData(new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 });
			Dictionary<int, GameObject> before = shown();
			// A 200-high clip over 100-high rows shows three rows, 0 to 2, at the start.
			Assert.Equal(new[] { 0, 1, 2 }, new SortedSet<int>(before.Keys));

			// Scrolled down by one and a half items: rows 1 to 3 are in view.
			((RectTransform)rows).anchoredPosition = new Vector2(0, 150);
			rendered.Clear();
			EngineHost.Frame();

			Dictionary<int, GameObject> after = shown();
			Assert.Equal(new[] { 1, 2, 3 }, new SortedSet<int>(after.Keys));
			// Rows 1 and 2 stay in view, so the grid keeps their objects and recycles only the
			// object that showed row 0.
			Assert.Same(before[1], after[1]);
			Assert.Same(before[2], after[2]);
			// Each row in view is rendered again in index order, the kept rows included, not just
			// the new row 3.
			Assert.Equal(new[] { 1, 2, 3 }, rendered);
		}
		finally
		{
			EngineHost.Reset();
		}
	}
}
