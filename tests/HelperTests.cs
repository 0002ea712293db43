/*
 * Exercises static helpers directly: filtering digits out of strings, a progress value, and two
 * popup spawners that instantiate prefabs registered in the host's asset table. Prefab builds a
 * template and registers it under prefabs/<name>. The popup calls then run in frame-stepped time,
 * so their fade and placement can be checked after Host.Frames or Host.Seconds. Label reads a
 * TextMesh child of a spawned box by its name.
 */
using UnityEngine;
using Xunit;

// Helpers (Util, Progress.bar, MessageBox.WinCall, ShowWinLvl.ShowLvlOptions).
public class HelperTests : EngineTest
{
	// A blank prefab under prefabs/<name>, scaled small, with children a TextMesh each.
	static void Prefab(string name, params string[] children)
	{
		Host.Build(() =>
		{
			var root = Make(name, Vector3.zero);
			// The template is scaled to 0.1, so the checks show that each spawned box's scale is
			// set by the popup call: 1 for the message box and 1.5 for the options box.
			root.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			foreach (var child in children) Make(child, Vector3.zero, root).AddComponent<TextMesh>();
			Host.RegisterAsset("prefabs/" + name, root);
		});
	}
	static string Label(GameObject box, string name) { return box.transform.Find(name).GetComponent<TextMesh>().text; }

	[Fact]
	public void NumbersProgressMessageBoxAndLevelOptions()
	{
		Assert.Equal("12345", Util.FilterNumbers("12ab3/45"));
		Assert.Equal("123", Util.FilterNumbersAfterChar("12ab3/45", '/'));
		// Compared to four decimal places, so float rounding in the result still passes.
		Assert.Equal(0.77f, Progress.bar(7, 9, 0.5f), 4);

		GameObject cam = null, ui = null;
		Host.Build(() => { cam = MainCamera(new Vector3(0, 20, 0)); ui = Make("MainInterface", new Vector3(2, 5, 2)); });
		Prefab("WIN_buy", "text");
		Prefab("win_options", "popitok", "loses", "discover", "variation_value");
		// With MainInterface at (2, 5, 2) present, the box becomes its child, and its expected
		// local position (3, 15, 4) differs from the requested (3, 20, 4) only in y.
		MessageBox.WinCall("WIN_buy", 49, new Vector3(3, 20, 4), Vector3.zero, 0.5f);
		ShowWinLvl.ShowLvlOptions("win_options", "2", "5", "3", "7", new Vector3(1, 18, 1), Vector3.zero, 0.5f);
		var box = GameObject.Find("WIN_buy");
		var text = box.transform.Find("text").GetComponent<TextMesh>();
		// After one frame the text's alpha is at most 0.5. After 0.6 s it is 1, just past the 0.5
		// s duration that was passed in.
		Host.Frames(1);
		Assert.InRange(text.color.a, 0f, 0.5f);
		Host.Seconds(0.6f);
		Assert.Equal(1f, text.color.a);
		Assert.Equal(Vector3.one, box.transform.localScale);
		Assert.Same(ui.transform, box.transform.parent);
		Assert.Equal(new Vector3(3, 15, 4), box.transform.localPosition);

		var options = GameObject.Find("win_options");
		// The arguments "2", "5", "3", "7" end up in variation_value2, popitok2, loses2 and
		// discover2 in that order. The first value therefore goes to variation_value2, and the
		// rest fill popitok2, loses2 and discover2.
		Assert.Equal(new[] { "5", "3", "7", "2" }, new[] { Label(options, "popitok2"), Label(options, "loses2"), Label(options, "discover2"), Label(options, "variation_value2") });
		Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), options.transform.localScale);
		// The box is parented to the camera, yet its world position stays at the requested (1, 18,
		// 1).
		Assert.Same(cam.transform, options.transform.parent);
		Assert.Equal(new Vector3(1, 18, 1), options.transform.position);
		NoErrors();
	}

	/// <summary>
	/// Digits and dots are kept. The second helper keeps only the part before the '/', so "x/.5"
	/// gives "". When there is no '/', as in "a1.5b20", it filters the whole string.
	/// </summary>
	[Theory]
	[InlineData("a1.5b20", "1.520", "1.520")]
	[InlineData("x/.5", ".5", "")]
	[InlineData("none", "", "")]
	public void FilterNumbersJoinsTheNumbers(string text, string all, string beforeSlash)
	{
		Assert.Equal(all, Util.FilterNumbers(text));
		Assert.Equal(beforeSlash, Util.FilterNumbersAfterChar(text, '/'));
		NoErrors();
	}

	/// <summary>
	/// A first argument above the second returns the given 0.5 unchanged.
	/// </summary>
	[Fact]
	public void ProgressPastFullKeepsProc() { Assert.Equal(0.5f, Progress.bar(10, 9, 0.5f)); NoErrors(); }

	/// <summary>
	/// With no MainInterface, the box is left unparented at the requested world position.
	/// </summary>
	[Fact]
	public void MessageBoxWithoutMainInterfaceStaysWhereAsked()
	{
		Host.Build(() => MainCamera(new Vector3(0, 20, 0)));
		Prefab("WIN_donthint", "text");
		MessageBox.WinCall("WIN_donthint", 51, new Vector3(3, 20, 4), Vector3.zero, 0.5f);
		Host.Seconds(0.6f);
		var box = GameObject.Find("WIN_donthint");
		Assert.Null(box.transform.parent);
		Assert.Equal(new Vector3(3, 20, 4), box.transform.position);
		NoErrors();
	}

	/// <summary>
	/// The first box is renamed so that Find returns the second. Filling the second box's labels
	/// must leave the first box's "1" as it was.
	/// </summary>
	[Fact]
	public void SecondLevelOptionsBoxGetsItsOwnLabels()
	{
		Host.Build(() => MainCamera(new Vector3(0, 20, 0)));
		Prefab("win_options", "popitok", "loses", "discover", "variation_value");
		ShowWinLvl.ShowLvlOptions("win_options", "1", "1", "1", "1", Vector3.zero, Vector3.zero, 0.5f);
		var first = GameObject.Find("win_options");
		first.name = "first";
		ShowWinLvl.ShowLvlOptions("win_options", "2", "2", "2", "2", Vector3.zero, Vector3.zero, 0.5f);
		var second = GameObject.Find("win_options");
		Host.Frames(1);
		Assert.Equal("1", Label(first, "popitok2"));
		Assert.Equal("2", Label(second, "popitok2"));
		Assert.Equal("2", Label(second, "variation_value2"));
		NoErrors();
	}
}
