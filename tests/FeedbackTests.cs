using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Send feedback (WriteText typing, SendMail.SendMessager) to the stand-in feedback server.
public class FeedbackTests : EngineTest, IDisposable
{
	readonly FeedbackServer server = new FeedbackServer();
	SendMail mail;
	GameObject field;

	public FeedbackTests()
	{
		server.Start();
		WWW.hostMap["feedback.example"] = server.Url;
	}
	public new void Dispose()
	{
		WWW.hostMap.Remove("feedback.example");
		server.Stop();
		base.Dispose();
	}

	void Form(RuntimePlatform platform)
	{
		Application.platform = platform;
		Host.Build(() =>
		{
			mail = Make("Interface", Vector3.zero).AddComponent<SendMail>();
			mail.Black = Make("Black", Vector3.zero);
			mail.Black.AddComponent<CanvasGroup>();
			mail.titles = new[] { Make("lang_en", Vector3.zero) };
			mail.lng = new GameObject[0];
			field = Make("message", Vector3.zero);
			var write = field.AddComponent<WriteText>();
			write.ObjText = field.AddComponent<Text>();
			write.s = "";
		});
		Host.Frames(1);
	}
	// Frames run far faster than a real request: each frame also waits a little real time.
	static bool Within(float seconds, Func<bool> condition)
	{
		return Host.RunUntil(() => { Thread.Sleep(10); return condition(); }, seconds);
	}

	[Fact]
	public void TypedMessageReachesTheServer()
	{
		Form(RuntimePlatform.WindowsPlayer);
		Host.Type("Hello worlds");
		Host.Type("\b");
		Assert.Equal("Hello world", field.GetComponent<Text>().text);
		mail.SendMessager(field);
		Assert.True(Within(5, () => Host.Log.Contains("Hello world")));
		Assert.Equal(new[] { "Hello world" }, server.Messages);
		// A hidden field stops taking keys.
		field.SetActive(false);
		Assert.False(field.GetComponent<WriteText>().write);
		NoErrors();
	}

	[Fact]
	public void FiveCharactersAreNotSent()
	{
		Form(RuntimePlatform.WindowsPlayer);
		field.GetComponent<Text>().text = "Hello";
		mail.SendMessager(field);
		Assert.False(Within(0.5f, () => server.Messages.Length > 0));
		NoErrors();
	}

	// Typing works only on Windows; a backspace on an empty message does nothing.
	[Theory]
	[InlineData(RuntimePlatform.WindowsEditor, "ab")]
	[InlineData(RuntimePlatform.Android, "")]
	public void TypingOnlyOnWindows(RuntimePlatform platform, string shown)
	{
		Form(platform);
		Host.Type("\b");
		Host.Type("ab");
		Assert.Equal(shown, field.GetComponent<Text>().text);
		NoErrors();
	}
}
