/*
 * Checks the button grid, the log panel's layout and the log's wrapping, scrolling, clearing,
 * saving and debug echo against a 1000 x 800 screen. The constructor resets the shared static
 * state of GUIControls and Logger before each test and captures console output, so a test can
 * assert on what was echoed. Text metrics come from the engine's label style, 10 wide and 20 high
 * per character.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace DradaVik
{
	// Both classes keep static state, so every test stays in this one class, whose tests xunit
	// runs one at a time.
	public class PanelTests
	{
		private readonly StringWriter output = new StringWriter ();
		private readonly StringWriter errors = new StringWriter ();

		/// <summary>
		/// The screen size is set before InitLogger so the log is fitted to this box; the console
		/// is redirected last so setup output stays out of the captured text.
		/// </summary>
		public PanelTests ()
		{
			GUIControls._screenWidth = 1000;
			GUIControls._screenHeight = 800;
			Logger.isDebug = true;
			Logger.InitLogger ();
			Logger.ClearLog ();
			Console.SetOut (output);
			Console.SetError (errors);
		}

		private static void AssertRect (float x, float y, float width, float height, Rect rect)
		{
			// Compares all four fields with a 0.01 tolerance, since layout values such as the
			// box's 519.99 top are float results.
			Assert.Equal (new[]{x, y, width, height}, new[]{rect.x, rect.y, rect.width, rect.height}, (a, b) => Math.Abs (a - b) < 0.01f);
		}

		private static void AddMessages (int count)
		{
			for (int i = 1; i <= count; i++)
				Logger.UpdateLog ("m" + i);
		}

		[Fact]
		public void ButtonsAreLaidRowByRowAndStopAtTheLogBox ()
		{
			// Two columns: 25 + 467.5 + a 15 gap gives 507.5, and 507.5 + 467.5 leaves a 25 margin
			// on the 1000 width; rows step by 61.5, that is 49.5 high plus 12.
			AssertRect (25, 40, 467.5f, 49.5f, GUIControls.GetButtonRect (1));
			AssertRect (507.5f, 40, 467.5f, 49.5f, GUIControls.GetButtonRect (2));
			AssertRect (25, 101.5f, 467.5f, 49.5f, GUIControls.GetButtonRect (3));
			AssertRect (507.5f, 101.5f, 467.5f, 49.5f, GUIControls.GetButtonRect (4));
			Rect last = GUIControls.GetButtonRect (16);
			// Button 16 closes the grid at 520, where the log box begins.
			Assert.Equal (520, last.y + last.height, 0.01f);
		}

		[Fact]
		public void LogPanelPlacesArrowsAndButtonsInTheBox ()
		{
			Rect box = GUIControls.GetBox ();
			AssertRect (50, 519.99f, 900, 240, box);
			Rect up = GUIControls.GetArrowRect (-1);
			Rect down = GUIControls.GetArrowRect (1);
			AssertRect (875, box.y + 8, 50, 40, up);
			AssertRect (875, box.y + 192, 50, 40, down);
			AssertRect (875, up.y + (down.y - up.y) * 0.33f, 50, 40, GUIControls.GetClearButtonRect ());
			AssertRect (875, up.y + (down.y - up.y) * 0.67f, 50, 40, GUIControls.GetSaveButtonRect ());
		}

		[Fact]
		public void InitLoggerFitsTheLogToTheBox ()
		{
			Assert.True (Logger.hasInitied);
			// 900 box width divided by 10 per character gives 90.
			Assert.Equal (90, Logger.charsPerLine);
			AddMessages (20);
			// Eleven lines show, plus the empty piece after the final newline.
			Assert.Equal (12, Logger.GetLog ().Split ('\n').Length);
		}

		[Fact]
		public void UpdateLogEchoesAndWrapsAndCapsTheMessage ()
		{
			Logger.charsPerLine = 60;
			// 130 characters at 60 per line wrap into 60, 60 and 10.
			string message = new string ('a', 60) + new string ('b', 60) + new string ('c', 10);
			Logger.UpdateLog (message);
			Assert.Contains (message, output.ToString ());
			Assert.Equal (new string ('a', 60) + "\n" + new string ('b', 60) + "\n" + new string ('c', 10) + "\n", Logger.GetLog ());

			Logger.ClearLog ();
			Logger.UpdateLog (new string ('x', 2000));
			Logger.OffsetLog (-1);
			Logger.UpdateLog ("hello");
			// After scrolling up one line, a newly added message is expected to stay out of view.
			Assert.DoesNotContain ("hello", Logger.GetLog ());
		}

		[Fact]
		public void OffsetLogScrollsAndStopsAtTheFirstLine ()
		{
			AddMessages (20);
			// 20 messages with 11 visible lines put m10 at the top.
			Assert.StartsWith ("m10\n", Logger.GetLog ());
			Logger.OffsetLog (-1);
			Assert.StartsWith ("m9\n", Logger.GetLog ());
			Logger.OffsetLog (1);
			Assert.StartsWith ("m10\n", Logger.GetLog ());
			for (int i = 0; i < 20; i++)
				Logger.OffsetLog (-1);
			Assert.StartsWith ("m1\n", Logger.GetLog ());
		}

		[Fact]
		public void ClearLogEmptiesTheLogAndStartsItAnew ()
		{
			AddMessages (30);
			Logger.ClearLog ();
			Assert.Equal ("", Logger.GetLog ());
			AddMessages (20);
			string[] lines = Logger.GetLog ().Split ('\n');
			Assert.Equal (12, lines.Length);
			Assert.Equal ("m20", lines[10]);
		}

		[Fact]
		public void SaveLogWritesTheWholeLogOrSaysItCannot ()
		{
			string folder = Directory.CreateTempSubdirectory ().FullName;
			Application.persistentDataPath = folder;
			AddMessages (30);
			Logger.OffsetLog (-5);
			Logger.SaveLog ();
			string file = Assert.Single (Directory.GetFiles (folder));
			Assert.Matches (@"_Log_\d{4}-\d\d-\d\d \d\d-\d\d-\d\d\.txt$", file);
			// The saved file holds all 30 lines even though the view was scrolled by -5.
			Assert.Equal (string.Concat (Enumerable.Range (1, 30).Select (i => "m" + i + "\n")), File.ReadAllText (file));

			Application.persistentDataPath = Path.Combine (folder, "missing");
			Logger.SaveLog ();
			// A folder that does not exist makes saving report this through the captured output.
			Assert.Contains ("Unable to save log!", output.ToString ());
			Directory.Delete (folder, true);
		}

		[Fact]
		public void LogCallsReachTheConsoleOnlyWhileDebugIsOn ()
		{
			Logger.Log ("log");
			Logger.LogWarning ("warning");
			Logger.LogError ("error");
			Logger.LogException (new Exception ("exception"));
			Assert.Equal ("log\nwarning\n", output.ToString ());
			Assert.StartsWith ("error\nSystem.Exception: exception", errors.ToString ());

			output.GetStringBuilder ().Clear ();
			errors.GetStringBuilder ().Clear ();
			Logger.isDebug = false;
			Logger.Log ("log");
			Logger.LogWarning ("warning");
			Logger.LogError ("error");
			Logger.LogException (new Exception ("exception"));
			Assert.Equal ("", output.ToString () + errors.ToString ());
		}
	}
}
