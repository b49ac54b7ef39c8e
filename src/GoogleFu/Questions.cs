/*
 * Holds every quiz question in a single instance, filled once as raw strings and parsed into
 * QuestionsRow objects. Rows are found by their key only, so a quiz's questions are looked up one
 * key at a time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace GoogleFu{
	/// <summary>
	/// The question sheet, keyed "&lt;TestID&gt;_QUESTION_n" with n from 1. Unused answers are empty.
	/// </summary>
	[System.Serializable]
	public class Questions : IGoogleFuDB {
		public Dictionary<string, QuestionsRow> Rows = new Dictionary<string, QuestionsRow>();
		/// <summary>
		/// The instance is built once, on first use of the type, and is shared by all callers.
		/// </summary>
		static readonly Questions instance = new Questions();
		public static Questions Instance { get { return instance; } }
		private Questions()
		{
			// Each row is a question, then six answer/score pairs as strings; unused pairs are two
			// empty strings.
			Rows.Add("ANIMAL_QUESTION_1", new QuestionsRow("How do you spend a free afternoon?",
				"Reading at home", "1", "Walking in the park", "2", "Playing a team sport", "3",
				"Visiting friends", "4", "Building something", "5", "Trying something new", "6"));
			Rows.Add("ANIMAL_QUESTION_2", new QuestionsRow("What do you have for breakfast?",
				"Just a cup of tea", "1", "Toast and jam", "3", "A big cooked breakfast", "6",
				"", "", "", "", "", ""));
			Rows.Add("ANIMAL_QUESTION_3", new QuestionsRow("Where would you like to live?",
				"A quiet village", "1", "A small town", "2", "A city by the sea", "4",
				"A busy capital", "6", "", "", "", ""));
			Rows.Add("HOLIDAY_QUESTION_1", new QuestionsRow("How do you like to travel?",
				"By train", "1", "On foot", "2", "By car", "3",
				"By plane", "5", "", "", "", ""));
			Rows.Add("HOLIDAY_QUESTION_2", new QuestionsRow("What do you pack first?",
				"A good book", "1", "Walking boots", "2", "A camera", "3",
				"Sun cream", "4", "A swimsuit", "5", "", ""));
			// A row may fill as few as two answers; here only slots 1 and 2 have text.
			Rows.Add("HOLIDAY_QUESTION_3", new QuestionsRow("Where do you sleep?",
				"In a tent", "2", "In a hotel", "6", "", "",
				"", "", "", "", "", ""));
			Rows.Add("HOLIDAY_QUESTION_4", new QuestionsRow("What do you do in the evening?",
				"Read by the fire", "1", "Play board games", "2", "Go for a walk", "3",
				"Try the local food", "4", "Go dancing", "5", "Watch the stars", "6"));
		}
		public IGoogleFuRow GetGenRow(string in_RowString)
		{
			// The typed row is returned through the generic row interface.
			return GetRow(in_RowString);
		}
		/// <summary>
		/// An unknown id throws KeyNotFoundException.
		/// </summary>
		public QuestionsRow GetRow(string in_RowString)
		{
			return Rows[in_RowString];
		}
	}
}
