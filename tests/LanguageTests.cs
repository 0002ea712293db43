/*
 * Builds a clickable flag carrying a Language component. Clicking flag_rus stores 3 under
 * "Language" at once. "mainmenu" is then loaded between 0.3 s and 0.5 s after the click, where
 * TextLoad entry 65 then shows its text in the chosen language. A flag with an unknown name only
 * plays the press animation, shrinking to 0.8 while held and returning to 1, and saves nothing.
 */
using UnityEngine;
using Xunit;

// Choose language by flag.
public class LanguageTests : EngineTest
{
	GameObject Flag(string name)
	{
		GameObject flag = null;
		Host.Build(() =>
		{
			MainCamera(new Vector3(0, 20, 0));
			flag = Make(name, Vector3.zero);
			flag.AddComponent<BoxCollider>();
			flag.AddComponent<AudioSource>();
			flag.AddComponent<Language>();
		});
		return flag;
	}

	// The main menu shows a text of the chosen language.
	[Fact]
	public void FlagSavesLanguageAndLoadsMainMenuLater()
	{
		TextMesh text = null;
		Host.RegisterScene("mainmenu", () =>
		{
			MainCamera(new Vector3(0, 20, 0)).AddComponent<MyLoadXML>();
			text = Make("text", Vector3.zero).AddComponent<TextMesh>();
			text.gameObject.AddComponent<TextLoad>().Number = 65;
		});
		var flag = Flag("flag_rus");
		Host.Click(flag);
		Assert.Equal(3, PlayerPrefs.GetInt("Language"));
		// At 0.3 s no level has loaded yet; by 0.5 s mainmenu has.
		Host.Seconds(0.3f);
		Assert.Equal("", Application.loadedLevelName);
		Host.Seconds(0.2f);
		Assert.Equal("mainmenu", Application.loadedLevelName);
		Host.Seconds(0.2f);
		Assert.Equal("Не сдавайся!", text.text);
		NoErrors();
	}

	[Fact]
	public void OtherNameOnlyPlaysThePress()
	{
		var flag = Flag("flag_other");
		Host.MouseDown(flag);
		Host.Seconds(0.4f);
		Assert.Equal(0.8f, flag.transform.localScale.x, 3);
		Host.MouseUp();
		Host.Seconds(1);
		Assert.Equal(1f, flag.transform.localScale.x, 3);
		Assert.Equal(0, PlayerPrefs.GetInt("Language"));
		Assert.Equal("", Application.loadedLevelName);
		NoErrors();
	}
}
