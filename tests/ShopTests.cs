/*
 * Builds the shop window and a row of share buttons in code, then checks them through clicks,
 * drags and timed waits. RegisterShop registers an IconShop prefab that but_window's InterButton
 * instantiates. The prefab has a main BuyFlower root, price labels, two buy buttons, a pager and a
 * close button. Pager makes a SliderShop that moves its own object by one page per drag.
 * ShareTests lays out a photo button with three share buttons and checks their fan-out and their
 * log lines. Its Hint helper is also used by the shop test, so that closing the shop resets the
 * hint's win flag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Shop (BuyFlower, InterButton but_window, SliderShop, DestroyObj).
public class ShopTests : EngineTest
{
	// The pager moves its own object, which gets the move's "goon" at the end.
	static SliderShop Pager(Vector3 at, GameObject parent)
	{
		// Maxcount 2 allows pages 0, 1 and 2. The position checks below show one page as 24.48
		// units of x.
		var pages = Make("pages", at, parent);
		pages.AddComponent<AudioSource>();
		var slider = pages.AddComponent<SliderShop>();
		slider.obj = pages;
		slider.Maxcount = 2;
		return slider;
	}

	// The IconShop prefab; its root is the main BuyFlower.
	static void RegisterShop()
	{
		// Every BuyFlower in the window points main at this root, so a press on one button can
		// lock them all.
		var root = new GameObject("IconShop");
		root.AddComponent<BuyFlower>().main = root;
		// Both backs start fully transparent, so their fade after opening can be measured.
		foreach (var back in new[] { "Back_day", "Back" })
			Make(back, Vector3.zero, root).AddComponent<MeshRenderer>().material.color = new Color(1, 1, 1, 0);
		foreach (var label in new[] { "4k_price", "10k_price", "25k_price", "55k_price", "skips_price" })
			Make(label, Vector3.zero, root).AddComponent<TextMesh>();
		// Two buy buttons, two units apart at y 1.
		foreach (var (name, x) in new[] { ("sohp_4k", -4f), ("sohp_10k", -2f) })
		{
			var b = Make(name, new Vector3(x, 1, 0), root);
			b.AddComponent<BoxCollider>();
			b.AddComponent<BuyFlower>().main = root;
		}
		Pager(new Vector3(0, 0, -4), root);
		var close = Make("closeu", new Vector3(6, 1, 4), root);
		close.AddComponent<BoxCollider>();
		// On close, DestroyObj removes the root and clears win on the object named by glob.
		var destroy = close.AddComponent<DestroyObj>();
		destroy.obj = root;
		destroy.glob = "hint";
		Host.RegisterAsset("prefabs/IconShop", root);
	}

	/// <summary>
	/// Reads only the x scale, which is enough for the bounce checks.
	/// </summary>
	static float Scale(string name) { return GameObject.Find(name).transform.localScale.x; }

	[Fact]
	public void WindowOpensWithPricesLocksBuyingTurnsPagesAndCloses()
	{
		// Prices come from PlayerPrefs strings with "p." appended. An unset key, like skips here,
		// shows just "p.".
		PlayerPrefs.SetString("4k", "99");
		PlayerPrefs.SetString("55k", "799");
		GameObject button = null, hint = null;
		Host.Build(() =>
		{
			MainCamera(new Vector3(500, 100, 500));
			RegisterShop();
			// The hint starts with win set, so the close step can show it being reset.
			hint = ShareTests.Hint(new Vector3(490, 50, 490), false, true);
			Make("LevelText", Vector3.zero).AddComponent<TextMesh>();
			Make("proigral", Vector3.zero).AddComponent<MeshRenderer>();
			// interfeis only receives "play" here; its HUD-building Start belongs to the level.
			Make("interfeis", Vector3.zero).AddComponent<interfeis>().enabled = false;
			// The shop opens at the camera's x and z and the button's y: (500, 50, 500).
			button = Make("but_window", new Vector3(508, 50, 494));
			button.AddComponent<SphereCollider>();
			button.AddComponent<AudioSource>();
			button.AddComponent<InterButton>().butt = new GameObject[0];
		});
		Host.Click(button);
		// The window is not created on the click itself; it appears within 0.2 seconds.
		Assert.Null(GameObject.Find("IconShop"));
		Host.Seconds(0.2f);
		var shop = GameObject.Find("IconShop").GetComponent<BuyFlower>();
		Assert.Equal(new Vector3(500, 50, 500), shop.transform.position);
		Assert.Equal("99p.", GameObject.Find("4k_price").GetComponent<TextMesh>().text);
		Assert.Equal("799p.", GameObject.Find("55k_price").GetComponent<TextMesh>().text);
		Assert.Equal("p.", GameObject.Find("skips_price").GetComponent<TextMesh>().text);
		Host.Seconds(0.8f);
		// One second after the click, Back has faded to alpha 1 and Back_day to 0.5.
		Assert.Equal(1f, GameObject.Find("Back").renderer.material.color.a, 3);
		Assert.Equal(0.5f, GameObject.Find("Back_day").renderer.material.color.a, 3);
		Assert.True(button.GetComponent<SphereCollider>().enabled);

		// A buy press bounces its button and locks every shop button for a second.
		Host.Click(GameObject.Find("sohp_4k"));
		Host.Click(GameObject.Find("sohp_10k"));
		Host.Seconds(0.1f);
		Assert.InRange(Scale("sohp_4k"), 0.7f, 0.9f);
		Assert.Equal(1f, Scale("sohp_10k"));
		Assert.True(shop.buy);
		// The total wait reaches one second, at which point buy clears.
		Host.Seconds(0.9f);
		Assert.False(shop.buy);

		// A drag turns one page and no more until the move ends.
		Host.MouseDown(new Vector3(500, 50, 497));
		Host.Drag(new Vector3(503, 50, 497));
		Host.Drag(new Vector3(506, 50, 497));
		Host.MouseUp();
		Host.Seconds(1);
		Assert.Equal(1, GameObject.Find("pages").GetComponent<SliderShop>().count);
		// One page is 24.48 units of x from the shop's 500.
		Assert.Equal(500 + 24.48f, GameObject.Find("pages").transform.position.x, 3);

		Host.Click(GameObject.Find("closeu"));
		Host.Seconds(0.3f);
		Assert.Null(GameObject.Find("IconShop"));
		Assert.False(hint.GetComponent<HintButton>().win);
		NoErrors();
	}

	/// <summary>
	/// Traces: count 0 dragged left stays 0; 2 dragged right stays 2; 2 left goes to 1; 1 right
	/// goes to 2. In every case the object moves by the change times 24.48.
	/// </summary>
	[Theory]
	[InlineData(0, -3, 0)]
	[InlineData(2, 3, 2)]
	[InlineData(2, -3, 1)]
	[InlineData(1, 3, 2)]
	public void PagerStaysWithinZeroAndMaxcount(int start, float dx, int expected)
	{
		SliderShop slider = null;
		// With no parent, the pager starts at x 0, so its position shows the move directly.
		Host.Build(() => { MainCamera(new Vector3(0, 20, 0)); slider = Pager(Vector3.zero, null); slider.count = start; });
		Host.MouseDown(new Vector3(0, 0, 2));
		Host.Drag(new Vector3(dx, 0, 2));
		Host.MouseUp();
		Host.Seconds(1.1f);
		Assert.Equal(expected, slider.count);
		Assert.Equal((expected - start) * 24.48f, slider.transform.position.x, 3);
		NoErrors();
	}
}

// Share (PhotoButton).
public class ShareTests : EngineTest
{
	// The hint button and the three buttons its Start switches off.
	internal static GameObject Hint(Vector3 at, bool shown, bool win)
	{
		// The three sub-buttons sit at fixed offsets in +z around the hint. ShowHint and win are
		// set directly rather than through a click.
		var hint = Make("hint", at);
		hint.AddComponent<SphereCollider>();
		hint.AddComponent<MeshRenderer>();
		var hb = hint.AddComponent<HintButton>();
		hb.hint = hint;
		hb.h1 = Make("hint1", at + new Vector3(1.8f, 0, 1.7f));
		hb.h2 = Make("hint2", at + new Vector3(0, 0, 2.2f));
		hb.h3 = Make("hint3", at + new Vector3(-1.8f, 0, 1.7f));
		foreach (var h in new[] { hb.h1, hb.h2, hb.h3 }) h.AddComponent<SphereCollider>();
		hb.ShowHint = shown;
		hb.win = win;
		return hint;
	}

	/// <summary>
	/// Set by Layout. The photo button is the hint of every PhotoButton, including its own.
	/// </summary>
	GameObject photo;

	/// <summary>
	/// Level supplies the GLOBAL whose paused flag is set here. The share buttons start at the
	/// origin at scale zero, so only the fan-out makes them visible.
	/// </summary>
	void Layout(bool paused)
	{
		Host.Build(() =>
		{
			MainCamera(new Vector3(0, 20, 0));
			SoundTests.Level(1).paused = paused;
			// Receives the share requests that appear as "Social:" log lines.
			Make("_ControllerSocial", Vector3.zero).AddComponent<ControllerSocial>();
			photo = Make("photo_but", Vector3.zero);
			var fan = new[] { photo, Make("twitter_but", Vector3.zero), Make("download_but", Vector3.zero), Make("facebook_but", Vector3.zero) };
			foreach (var g in fan)
			{
				g.AddComponent<SphereCollider>();
				g.AddComponent<AudioSource>();
				var p = g.AddComponent<PhotoButton>();
				p.hint = photo;
				// Every button shares the same photo and fan references.
				p.h1 = fan[1]; p.h2 = fan[2]; p.h3 = fan[3];
				if (g != photo) g.transform.localScale = Vector3.zero;
			}
		});
	}

	[Fact]
	public void ButtonsFanOutShareAndFoldBack()
	{
		Layout(false);
		foreach (var button in new[] { "twitter_but", "download_but", "facebook_but" })
		{
			var share = GameObject.Find(button);
			// The photo is clicked again on each pass, so the fan must reopen after every share.
			Host.Click(photo);
			Host.Seconds(0.8f);
			// The fan-out mirrors Hint's offsets into -z and scales the buttons to 2.3.
			Assert.Equal(new Vector3(1.8f, 0, -1.7f), GameObject.Find("twitter_but").transform.position);
			Assert.Equal(new Vector3(0, 0, -2.2f), GameObject.Find("download_but").transform.position);
			Assert.Equal(new Vector3(-1.8f, 0, -1.7f), GameObject.Find("facebook_but").transform.position);
			Assert.Equal(2.3f, share.transform.localScale.x, 3);

			Host.Click(share);
			Host.Seconds(0.8f);
			// A share click folds the buttons back to the origin at scale zero, disables the
			// collider and clears ShowHint.
			Assert.Equal(Vector3.zero, share.transform.position);
			Assert.Equal(0f, share.transform.localScale.x, 3);
			Assert.False(share.GetComponent<SphereCollider>().enabled);
			Assert.False(photo.GetComponent<PhotoButton>().ShowHint);
		}
		// The log order follows the pass order: twitter, download, facebook.
		Assert.Equal(new[] { "Social: TwitterShare requested", "Social: InstaShare requested", "Social: ShareFB requested" },
			Host.Log.Where(l => l.StartsWith("Social:")));
		NoErrors();
	}

	[Fact]
	public void NothingHappensWhilePaused()
	{
		Layout(true);
		Host.Click(photo);
		Host.Seconds(0.8f);
		Assert.False(photo.GetComponent<PhotoButton>().ShowHint);
		Assert.Equal(Vector3.zero, GameObject.Find("twitter_but").transform.position);
		NoErrors();
	}

	[Fact]
	public void PressClosesTheHintFanAndItsWindowFirst()
	{
		Layout(false);
		GameObject hint = null;
		Host.Build(() =>
		{
			// The hint fan starts open with win set. A WIN_buy window beside it is closed through
			// DestroyObj.
			hint = Hint(new Vector3(6, 0, 6), true, true);
			var window = Make("WIN_buy", new Vector3(-6, 0, 6));
			var close = Make("closeu", new Vector3(-6, 0, 6), window).AddComponent<DestroyObj>();
			close.obj = window;
			close.glob = "hint";
		});
		// One photo press folds the hint fan and runs the window's close, which clears win and
		// destroys WIN_buy. It still opens its own fan.
		Host.Click(photo);
		Host.Seconds(0.8f);
		Assert.False(hint.GetComponent<HintButton>().ShowHint);
		Assert.Equal(0f, GameObject.Find("hint1").transform.localScale.x, 3);
		Assert.False(hint.GetComponent<HintButton>().win);
		Assert.Null(GameObject.Find("WIN_buy"));
		Assert.True(photo.GetComponent<PhotoButton>().ShowHint);
		NoErrors();
	}
}
