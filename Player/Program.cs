// The start: plays the Unity player's part in a terminal. It registers the scenes, loads Menu_0 and
// runs frames at the game's target frame rate; each key typed is pressed for one frame. It redraws the
// screen when what is on it changes, at most about ten times a second: every visible text, then the
// last URL the game opened and the window size it set. Ctrl+C ends it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Console.OutputEncoding = Encoding.UTF8;
		Scenes.Register();
		Engine.LoadScene("Menu_0");

		Queue<KeyCode> typed = new Queue<KeyCode>();
		Stopwatch clock = Stopwatch.StartNew();
		double due = 0;
		long drawnAt = -1000;
		string shown = null;
		while (true)
		{
			while (Console.KeyAvailable)
			{
				KeyCode typedKey = KeyOf(Console.ReadKey(true));
				if (typedKey != KeyCode.None) typed.Enqueue(typedKey);
			}
			Engine.Frame(typed.Count > 0 ? new[] { typed.Dequeue() } : new KeyCode[0]);

			string screen = clock.ElapsedMilliseconds - drawnAt >= 100 ? Compose() : shown;
			if (screen != shown)
			{
				Console.Write("\x1b[2J\x1b[H" + screen);
				shown = screen;
				drawnAt = clock.ElapsedMilliseconds;
			}

			due += 1000.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
			int wait = (int)(due - clock.ElapsedMilliseconds);
			if (wait > 0) Thread.Sleep(wait);
		}
	}

	// The texts a player would see: active, not transparent and not empty, in scene order.
	public static List<string> VisibleTexts()
	{
		List<string> texts = new List<string>();
		foreach (GameObject gameObject in Engine.Objects)
		{
			Text text = gameObject.GetComponent<Text>();
			if (gameObject.activeSelf && text != null && text.color.a > 0f && !string.IsNullOrEmpty(text.text)) texts.Add(text.text);
		}
		return texts;
	}

	static string Compose()
	{
		StringBuilder screen = new StringBuilder();
		foreach (string text in VisibleTexts()) screen.Append(text.Replace("\n", "\r\n")).Append("\r\n");
		if (Application.LastOpenedURL != null) screen.Append("\r\nURL: ").Append(Application.LastOpenedURL).Append("\r\n");
		screen.Append("\r\nWindow: ").Append(Screen.width).Append('x').Append(Screen.height).Append(Screen.fullScreen ? " full screen" : " windowed").Append("\r\n");
		return screen.ToString();
	}

	static KeyCode KeyOf(ConsoleKeyInfo info)
	{
		if (info.Key >= ConsoleKey.A && info.Key <= ConsoleKey.Z) return KeyCode.A + (info.Key - ConsoleKey.A);
		if (info.Key >= ConsoleKey.D0 && info.Key <= ConsoleKey.D9) return KeyCode.Alpha0 + (info.Key - ConsoleKey.D0);
		switch (info.Key)
		{
			case ConsoleKey.UpArrow: return KeyCode.UpArrow;
			case ConsoleKey.DownArrow: return KeyCode.DownArrow;
			case ConsoleKey.LeftArrow: return KeyCode.LeftArrow;
			case ConsoleKey.RightArrow: return KeyCode.RightArrow;
			case ConsoleKey.Enter: return KeyCode.Return;
			case ConsoleKey.Spacebar: return KeyCode.Space;
			case ConsoleKey.Escape: return KeyCode.Escape;
			case ConsoleKey.Backspace: return KeyCode.Backspace;
			case ConsoleKey.Tab: return KeyCode.Tab;
			default: return KeyCode.None;
		}
	}
}
