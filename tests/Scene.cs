using System;
using System.IO;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's main scene afresh for a test and drives its frames.
/// </summary>
public static class Scene
{
	public const float Dt = 1f / 30;

	// The play data of this test run; it goes when the run ends.
	static readonly string PlayData = Path.Combine(Path.GetTempPath(), "cqhandg-tests-" + Environment.ProcessId);

	static Scene()
	{
		AppDomain.CurrentDomain.ProcessExit += (sender, e) => DeletePlayData();
	}

	static void DeletePlayData()
	{
		if (Directory.Exists(PlayData))
		{
			Directory.Delete(PlayData, true);
		}
	}

	// No saved play data unless the test keeps that of an earlier start.
	public static void Start(Action beforeFirstFrame = null, bool keepPlayData = false)
	{
		Host.Clear();
		SoundManager.Clear();
		StoreInventory.Clear();
		if (!keepPlayData)
		{
			DeletePlayData();
		}
		Host.PersistentDataPath = PlayData;
		MainScene.Build();
		beforeFirstFrame?.Invoke();
		Host.Frame(Dt);
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < (int)Math.Round(seconds / Dt); i++)
		{
			Host.Frame(Dt);
		}
	}

	public static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go != null, "no active object " + name);
		return go;
	}

	public static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	public static T Get<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	// A click as the host makes it: only on an active, interactable button; then one frame.
	public static void Click(string name)
	{
		Button button = Get<Button>(name);
		Assert.True(button.interactable, name + " is not interactable");
		button.onClick.Invoke();
		Host.Frame(Dt);
	}

	public static string Text(string name)
	{
		return Find(name).GetComponentInChildren<Text>().text;
	}

	// Frames in real time until the condition holds on the log so far (the publish answers come
	// over HTTP); returns the log.
	public static string Until(Func<string, bool> done, string log = "")
	{
		for (int i = 0; i < 1000 && !done(log); i++)
		{
			System.Threading.Thread.Sleep(10);
			log += Log(() => Host.Frame(Dt));
		}
		return log;
	}

	// Starts the scene and waits until the publish check has started the ads.
	public static string StartWithAds()
	{
		return Until(l => l.Contains("UnityAds Init"), Log(() => Start()));
	}

	// What the scene logs while the action runs.
	public static string Log(Action action)
	{
		TextWriter old = Console.Out;
		var writer = new StringWriter();
		Console.SetOut(writer);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(old);
		}
		return writer.ToString();
	}
}
