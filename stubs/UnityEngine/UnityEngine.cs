// A plain stand-in for the Unity engine, which can't run here: only the members that src/ calls,
// on a 480 x 800 screen with a fixed-width font whose characters are 10 wide and 20 high.
using System;
using System.IO;

namespace UnityEngine
{
	public record struct Rect (float x, float y, float width, float height)
	{
		public float x = x, y = y, width = width, height = height;
	}

	public record struct Vector2 (float x, float y)
	{
		public float x = x, y = y;
	}

	public class GUIContent
	{
		public string text;

		public GUIContent (string text)
		{
			this.text = text;
		}
	}

	public class GUIStyle
	{
		public Vector2 CalcSize (GUIContent content)
		{
			return new Vector2 (content.text.Length * 10, 20);
		}
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle ();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin ();
	}

	public static class Mathf
	{
		public static int CeilToInt (float f)
		{
			return (int)Math.Ceiling (f);
		}
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}

	public static class Application
	{
		public static string persistentDataPath = Directory.GetCurrentDirectory ();
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogWarning (object message) { Console.WriteLine (message); }
		public static void LogError (object message) { Console.Error.WriteLine (message); }
		public static void LogException (Exception exception) { Console.Error.WriteLine (exception); }
	}
}
