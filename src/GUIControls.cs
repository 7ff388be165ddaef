/*
 * Computes screen-space rectangles for a grid of buttons laid out above an optional log box at the
 * bottom of the screen, sizing everything from the stored screen size and percentage paddings.
 * GetButtonRect turns a button number into a 1-based row and column, then combines
 * GetButtonPosition and GetButtonDimensions. The arrow, clear and save rects are all placed
 * relative to GetBox. The clear and save rects are cached after their first computation, so later
 * changes to the screen or padding fields don't move them.
 */
using UnityEngine;

namespace DradaVik
{
	public sealed class GUIControls
	{
		public static int _Cols{
			get { return _cols; }
			set { _cols = value; }
		}

		public static int _Rows{
			get { return _rows; }
			set { _rows = value; }
		}

		public static float[] GetButtonDimensions ()
		{
			float[] dims = new float[2];
			float logWindowHeight = needLogWindow ? _screenHeight * logWindowPercent : 0;
			// Width is what is left after the border and the gaps between columns, split evenly:
			// width 1000, border 5% (50) and one 1.5% gap (15) give (1000-50-15)/2 = 467.5.
			dims [0] = (_screenWidth - _screenWidth * _borderPad * 0.01f - (_Cols - 1) * _screenWidth * _colsPad * 0.01f) / _Cols;
			// Height first reserves the log window share: height 1000 with 350 for the log, 50
			// border and seven 15-pixel gaps gives (1000-350-50-105)/8 = 61.875.
			dims [1] = (_screenHeight - logWindowHeight - _screenHeight * _borderPad * 0.01f - (_Rows - 1) * _screenHeight * _rowPad * 0.01f) / _Rows;
			return dims;
		}
		
		public static float[] GetButtonPosition (int row, int col)
		{
			float[] pos = new float[2];
			float[] dims = GetButtonDimensions ();
			// Row and col are 1-based; each step adds one cell plus one gap after half the border.
			pos [0] = _screenWidth * _borderPad * 0.01f * 0.5f + (dims [0] + _screenWidth * _colsPad * 0.01f) * (col - 1);
			pos [1] = _screenHeight * _borderPad * 0.01f * 0.5f + (dims [1] + _screenHeight * _rowPad * 0.01f) * (row - 1);
			return pos;
		}

		public static Rect GetButtonRect (int num)
		{
			// Treats num as 1-based, so the row is num/cols rounded up: with 2 columns, num 3 maps
			// to row 2 col 1, and num 4 gives remainder 0, which becomes row 2 col 2.
			int[] position = new int[]{num / _Cols, num % _Cols};
			position[0] = (num % _Cols == 0) ? position[0] : position[0] + 1;
			position[1] = (position[1] == 0) ? _Cols : position[1];
			float[] dimensions = GetButtonDimensions ();
			float[] pos = GetButtonPosition (position [0], position [1]);
			// Every button is shifted 20 pixels down from its computed grid position.
			return new Rect (pos [0], pos [1] + 20, dimensions[0], dimensions[1]);
		}
		
		public static Rect GetBox ()
		{
			float height = needLogWindow ? _screenHeight * logWindowPercent - _screenHeight * _borderPad * 0.01f : 0;
			float width = needLogWindow ? _screenWidth - _screenWidth * _borderPad * 0.01f * 2 : 0;
			float y = needLogWindow ? _screenHeight * (1 - logWindowPercent) - _rowPad * 0.01f * 0.5f : 0;
			float x = needLogWindow? _screenWidth * _borderPad * 0.01f : 0;
			return new Rect (x, y, width, height);
		}

		public static Rect GetArrowRect ( int off )
		{
			Rect boxRect = GetBox ();
			float arrowHeight = _screenHeight * 0.05f;
			float arrowWidth = _screenWidth * 0.05f;
			float x = boxRect.width - arrowWidth + _screenWidth * 0.025f;
			// An off of -1 selects the top arrow; any other value places the arrow near the bottom
			// of the box.
			float y = off == -1 ? 0 : boxRect.height - arrowHeight - _screenHeight * 0.02f;
			y = boxRect.y + _screenHeight * 0.01f + y;
			return new Rect (x, y, arrowWidth, arrowHeight);
		}

		public static Rect GetClearButtonRect()
		{
			// An all-zero rect marks the value as not yet computed.
			if (clearButtonRect == new Rect (0f, 0f, 0f, 0f)) {
				Rect reference1 = GetArrowRect (-1);
				Rect reference2 = GetArrowRect (1);
				// Sits midway between the arrows horizontally and a third of the way down from the
				// top arrow; the save button uses two thirds.
				clearButtonRect = new Rect ((reference1.x + reference2.x) * 0.5f, reference1.y + (reference2.y - reference1.y) * 0.33f, (reference1.width + reference2.width) * 0.5f, (reference1.height + reference2.height) * 0.5f);
			}
			return clearButtonRect;
		}

		public static Rect GetSaveButtonRect()
		{
			if (saveButtonRect == new Rect (0f, 0f, 0f, 0f)) {
				Rect reference1 = GetArrowRect (-1);
				Rect reference2 = GetArrowRect (1);
				saveButtonRect = new Rect ((reference1.x + reference2.x) * 0.5f, reference1.y + (reference2.y - reference1.y) * 0.67f, (reference1.width + reference2.width) * 0.5f, (reference1.height + reference2.height) * 0.5f);
			}
			return saveButtonRect;
		}


		private static Rect clearButtonRect = new Rect(0f, 0f, 0f, 0f);
		private static Rect saveButtonRect = new Rect(0f, 0f, 0f, 0f);

		private static bool needLogWindow = true;
		private static float logWindowPercent = 0.35f;

		/// <summary>
		/// Read once when the class is initialised; being public, callers can overwrite them.
		/// </summary>
		public static float _screenWidth = Screen.width;
		public static float _screenHeight = Screen.height;
		protected static int _cols = 2;
		protected static int _rows = 8;
		protected static float _borderPad = 5.0f;
		protected static float _colsPad = 1.5f;
		protected static float _rowPad = 1.5f;
	}
}
