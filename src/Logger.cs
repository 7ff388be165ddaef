/*
 * Keeps a scrolling text log sized to fit the log box from GUIControls. InitLogger measures one
 * character with the GUI skin's label style to derive charsPerLine and maxLines; Unity allows
 * GUI.skin only during OnGUI. UpdateLog appends wrapped lines to masterLog, and OffsetLog moves a
 * window maxLines tall over it, storing the visible text that GetLog returns. ClearLog resets all
 * of this, and SaveLog writes the whole masterLog to a timestamped file.
 */
using UnityEngine;
using System.IO;
using System;

namespace DradaVik
{
	public sealed class Logger
	{
		public static bool hasInitied = false;
		private static string log = "";
		public static int charsPerLine = 300;
		private static int maxLines = 100;
		private static string masterLog = "";
		private static int displayStartIndex = 0;
		private static int offset = 0;
		private static bool shouldAddLine = false;
		public static bool isDebug = true;

		public static void InitLogger()
		{
			Rect box = GUIControls.GetBox ();
			Vector2 chsize = GUI.skin.label.CalcSize(new GUIContent("A"));
			// A 900-pixel box with a 9-pixel "A" gives 100 characters per line.
			charsPerLine = (int)(box.width / chsize.x);
			maxLines = Mathf.CeilToInt (box.height / chsize.y);
			hasInitied = true;
		}
		public static void UpdateLog(string update)
		{
			Log (update); 
			// Clips the update to the window capacity, then to the room left after the visible
			// log: at 1000 capacity with 950 characters shown, 49 remain.
			if (update.Length >= charsPerLine * maxLines)
				update = update.Substring(0, (charsPerLine * maxLines)-1);
			if (update.Length >= charsPerLine * maxLines - log.Length)
				update = update.Substring (0, Math.Max (0, charsPerLine * maxLines - log.Length - 1));
			if (update.Length > charsPerLine) {
				string[] lines = Split (update);
				masterLog += String.Join ("\n", lines);
				masterLog += "\n";
				OffsetLog (lines.Length);
			} 
			else {
				masterLog += update + "\n";
				OffsetLog(1);
			}
		}

		private static string[] Split ( string update )
		{
			// This is the ceiling of length/charsPerLine: 250 characters at 100 per line give 3
			// lines, the last holding 50.
			int number = update.Length % charsPerLine == 0 ? update.Length / charsPerLine : update.Length / charsPerLine + 1;
			string[] lines = new string[number];
			for (int i = 0; i < number; i++) {
				if ( i < number - 1)
					lines [i] = update.Substring (i * charsPerLine, charsPerLine);
				else
					lines [i] = update.Substring (i * charsPerLine);
			}
			return lines;
		}

		private static string TruncateString(string s)
		{
			string[] pieces = s.Split ('\n');
			try{
				// Shows maxLines pieces starting at the scroll index; the trailing newline always
				// leaves an empty last piece.
				if(pieces.Length > maxLines)
					return String.Join("\n", pieces, displayStartIndex, maxLines);
			}
			catch (Exception e){}
			return String.Join("\n", pieces);
		}
		
		public static string GetLog()
		{
			return log;
		}

		public static void OffsetLog(int offset)
		{
			string[] pieces = masterLog.Split ('\n');
			// Scrolls only away from the current edge and stops at pieces.Length - maxLines, so
			// the window never starts past the last full page.
			if ((offset < 0 && displayStartIndex > 0) || (offset > 0 && displayStartIndex < pieces.Length - maxLines))
				displayStartIndex = Math.Min (displayStartIndex + offset, pieces.Length - maxLines);
			log = TruncateString(masterLog);
		}

		public static void ClearLog()
		{
			masterLog = "";
			log = "";
			displayStartIndex = 0;
		}

		public static void SaveLog()
		{
			try{
				// Hyphens in the time keep the name free of colons.
				string fileName = String.Format(Application.persistentDataPath + "/AxSWP8Plugin_Log_{0}.txt", System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss"));
				using (StreamWriter writer = new StreamWriter(fileName)) {
					writer.Write(masterLog);
				}
				Debug.Log(String.Format("Log saved to {0}", fileName));
			}
			catch (Exception e){
				Debug.Log("Unable to save log!");
			}
		}


		public static void Log (object log ) 
		{
			if( isDebug )
			Debug.Log (log);
		}
		
		public static void LogError (object log ) 
		{
			if( isDebug )
			Debug.LogError (log);
		}
		
		public static void LogException (System.Exception log ) 
		{
			if( isDebug )
			Debug.LogException (log);
		}
		
		public static void LogWarning (object log )
		{
			if( isDebug )
			Debug.LogWarning (log);
		}

	}
}
