using System;
using UnityEngine;

namespace DradaVik
{
	/// <summary>
	/// Plays the engine's part: prints the panel's layout as a GUI pass would draw it, then takes
	/// each line of standard input as a message or as one of the commands up, down, clear and save.
	/// </summary>
	public static class Program
	{
		public static void Main ()
		{
			if (!Logger.hasInitied)
				Logger.InitLogger ();
			for (int num = 1; num <= GUIControls._Cols * GUIControls._Rows; num++)
				Console.WriteLine ("button " + num + ": " + GUIControls.GetButtonRect (num));
			Console.WriteLine ("log box: " + GUIControls.GetBox ());
			Console.WriteLine ("up: " + GUIControls.GetArrowRect (-1));
			Console.WriteLine ("down: " + GUIControls.GetArrowRect (1));
			Console.WriteLine ("clear: " + GUIControls.GetClearButtonRect ());
			Console.WriteLine ("save: " + GUIControls.GetSaveButtonRect ());
			string line;
			while ((line = Console.ReadLine ()) != null) {
				if (line == "up")
					Logger.OffsetLog (-1);
				else if (line == "down")
					Logger.OffsetLog (1);
				else if (line == "clear")
					Logger.ClearLog ();
				else if (line == "save")
					Logger.SaveLog ();
				else
					Logger.UpdateLog (line);
				Console.WriteLine ("--- log ---\n" + Logger.GetLog ());
			}
		}
	}
}
