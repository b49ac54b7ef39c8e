using UnityEngine;
using System;
using System.Collections.Generic;
namespace GoogleFu{
	/// <summary>
	/// Column order of the result sheet, used by ResultsRow.
	/// </summary>
	public enum ResultsCols { title, description, minscore, maxscore, game, code }

	/// <summary>
	/// The result sheet, keyed "&lt;TestID&gt;_RESULT_n" with n from 1. A quiz's score ranges
	/// (most frequent answer score times question count, bounds inclusive) cover 1 to 6 times its
	/// question count.
	/// </summary>
	[System.Serializable]
	public class Results : IGoogleFuDB {
		public Dictionary<string, ResultsRow> Rows = new Dictionary<string, ResultsRow>();
		static readonly Results instance = new Results();
		public static Results Instance { get { return instance; } }
		private Results()
		{
			Rows.Add("ANIMAL_RESULT_1", new ResultsRow("The Owl", "You are calm and thoughtful, and you like your own company.", "1", "6", "GAME_PUZZLE", "OWL10"));
			Rows.Add("ANIMAL_RESULT_2", new ResultsRow("The Dolphin", "You are friendly and playful, and you love a crowd.", "7", "12", "GAME_SPACE", "DOLPHIN10"));
			Rows.Add("ANIMAL_RESULT_3", new ResultsRow("The Fox", "You are bold and curious, always ready for the next thing.", "13", "18", "GAME_SPACE", "FOX10"));
			Rows.Add("HOLIDAY_RESULT_1", new ResultsRow("A quiet cabin", "A week in the hills with a book and a warm fire.", "1", "12", "GAME_PUZZLE", "CABIN20"));
			Rows.Add("HOLIDAY_RESULT_2", new ResultsRow("A sunny beach", "Sea, sand and plenty to do from morning to night.", "13", "24", "GAME_SPACE", "BEACH20"));
		}
		public IGoogleFuRow GetGenRow(string in_RowString)
		{
			return GetRow(in_RowString);
		}
		/// <summary>
		/// An unknown id throws KeyNotFoundException.
		/// </summary>
		public ResultsRow GetRow(string in_RowString)
		{
			return Rows[in_RowString];
		}
	}
}
