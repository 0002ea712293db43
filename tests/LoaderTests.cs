/*
 * Builds scene-flow objects directly and steps time to check them. Loader opens the level saved
 * under "lvl" after about a second, and a tutorial loads its lvl on mouse release or touch.
 * StartScreen fades its material to transparent, and BlinkAlpha pulses an "Enter" marker and
 * removes it when a Sphere touches it. NextAnim plays its clip on the linked object when clicked.
 * Tutorial is a scene builder used both by RegisterScene and by Host.Build.
 */
using UnityEngine;
using Xunit;

// Loading and tutorial screens (Loader, Tutorials, StartScreen, BlinkAlpha, NextAnim).
public class LoaderTests : EngineTest
{
	static void Tutorial(string next)
	{
		MainCamera(new Vector3(0, 20, 0));
		Make("tutorial", Vector3.zero).AddComponent<Tutorials>().lvl = next;
	}

	[Fact]
	public void LoaderOpensTheSavedLevelAndATutorialGoesOnAtRelease()
	{
		PlayerPrefs.SetString("lvl", "tutorial_2");
		Host.RegisterScene("loading", () => Make("loader", Vector3.zero).AddComponent<Loader>());
		Host.RegisterScene("tutorial_2", () => Tutorial("lvl2"));
		Host.LoadLevel("loading");
		// The switch happens between 0.9 s and 1.1 s after loading.
		Host.Seconds(0.9f);
		Assert.Equal("loading", Application.loadedLevelName);
		Host.Seconds(0.2f);
		Assert.Equal("tutorial_2", Application.loadedLevelName);
		// Holding the press for 0.5 s does not leave the tutorial; the release loads lvl2 at once.
		Host.MouseDown(Vector3.zero);
		Host.Seconds(0.5f);
		Assert.Equal("tutorial_2", Application.loadedLevelName);
		Host.MouseUp();
		Assert.Equal("lvl2", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void TouchOnATutorialLoadsItsLevel()
	{
		Host.Build(() => Tutorial("lvl3"));
		// Two frames with no input must not load anything.
		Host.Frames(2);
		Assert.Equal("", Application.loadedLevelName);
		Host.Touch(1);
		Assert.Equal("lvl3", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]
	public void StartScreenFadesOutInASecond()
	{
		Material look = null;
		Host.Build(() =>
		{
			var screen = Make("start", Vector3.zero);
			look = screen.AddComponent<MeshRenderer>().material;
			screen.AddComponent<StartScreen>();
		});
		Host.Seconds(0.5f);
		// Halfway through, alpha is strictly between opaque and clear; by 1.1 s it is 0.
		Assert.InRange(look.color.a, 0.01f, 0.99f);
		Host.Seconds(0.6f);
		Assert.Equal(0f, look.color.a, 3);
		NoErrors();
	}

	[Theory]
	[InlineData("Enter", "Sphere", true)]
	[InlineData("Enter", "Cube", false)]
	[InlineData("Enter_out", "Sphere", false)]
	public void EnterPulsesFadesAndOnlyTheSphereRemovesIt(string name, string visitor, bool removed)
	{
		GameObject blink = null, ball = null;
		Material look = null;
		Host.Build(() =>
		{
			blink = Make(name, Vector3.zero);
			blink.AddComponent<BoxCollider>();
			look = blink.AddComponent<MeshRenderer>().material;
			var b = blink.AddComponent<BlinkAlpha>();
			b.time = 0.5f;
			b.scaleFacror = 0.2f;
			b.col = 0.3f;
			ball = Make(visitor, new Vector3(5, 0, 0));
			ball.AddComponent<SphereCollider>();
			ball.AddComponent<Rigidbody>();
		});
		// The scale peaks at 1.3 around 0.5 s and is back to 1 half a second later. After about 10
		// s, only a marker named "Enter" has faded to col, 0.3.
		Host.Seconds(0.52f);
		Assert.Equal(1.3f, blink.transform.localScale.x, 3);
		Host.Seconds(0.5f);
		Assert.Equal(1f, blink.transform.localScale.x, 3);
		Host.Seconds(9.1f);
		Assert.Equal(name == "Enter" ? 0.3f : 1f, look.color.a, 3);
		ball.transform.position = new Vector3(0.5f, 0, 0);
		Host.Frames(1);
		// `!blink` is true once the object is destroyed, since Unity's bool conversion treats a
		// destroyed object as false.
		Assert.Equal(removed, !blink);
		NoErrors();
	}

	[Fact]
	public void NextButtonPlaysItsClipOnTheAnimatedObject()
	{
		GameObject next = null;
		Animation hand = null;
		Host.Build(() =>
		{
			MainCamera(new Vector3(0, 20, 0));
			hand = Make("hand", new Vector3(4, 0, 0)).AddComponent<Animation>();
			next = Make("next", Vector3.zero);
			next.AddComponent<BoxCollider>();
			var anim = next.AddComponent<NextAnim>();
			anim.AnimObject = hand.gameObject;
			anim.anim = new AnimationClip { name = "swipe" };
		});
		Host.Click(next);
		Assert.True(hand.isPlaying);
		NoErrors();
	}
}
