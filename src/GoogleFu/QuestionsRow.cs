/*
 * Holds one question row, with the scores parsed to ints as it is built. Columns can be read by
 * position (0 the question, then an answer and its score in turn), by column name, or all at once
 * through ToString.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace GoogleFu{
	/// <summary>
	/// One question with up to six answers and their scores. Filled answers come first; unused
	/// answers and their score cells are empty.
	/// </summary>
	[System.Serializable]
	public class QuestionsRow : IGoogleFuRow {
		public string _question;
		public string _answer1;
		public int _answer1score;
		public string _answer2;
		public int _answer2score;
		public string _answer3;
		public int _answer3score;
		public string _answer4;
		public int _answer4score;
		public string _answer5;
		public int _answer5score;
		public string _answer6;
		public int _answer6score;
		/// <summary>
		/// The arguments are the sheet's thirteen cells in column order, all as strings.
		/// </summary>
		public QuestionsRow(string __question, string __answer1, string __answer1score, string __answer2, string __answer2score, string __answer3, string __answer3score, string __answer4, string __answer4score, string __answer5, string __answer5score, string __answer6, string __answer6score)
		{
			_question = __question;
			_answer1 = __answer1;
			// The answer text goes to ParseScore with its score, so an empty pair is taken as an
			// unused slot.
			_answer1score = ParseScore(__answer1, __answer1score, "answer1score");
			_answer2 = __answer2;
			_answer2score = ParseScore(__answer2, __answer2score, "answer2score");
			_answer3 = __answer3;
			_answer3score = ParseScore(__answer3, __answer3score, "answer3score");
			_answer4 = __answer4;
			_answer4score = ParseScore(__answer4, __answer4score, "answer4score");
			_answer5 = __answer5;
			_answer5score = ParseScore(__answer5, __answer5score, "answer5score");
			_answer6 = __answer6;
			_answer6score = ParseScore(__answer6, __answer6score, "answer6score");
		}

		/// <summary>
		/// An unparsable score is logged and read as 0. An empty score beside an empty answer is
		/// an unused slot, not an error.
		/// </summary>
		static int ParseScore(string answer, string score, string colName)
		{
			int _int_score;
			// TryParse accepts surrounding whitespace, so "6" and " 6" both give 6, while "" and
			// "six" fail.
			if(System.Int32.TryParse(score, out _int_score))
				return _int_score;
			// For example, "Sun cream" with score "" is logged and read as 0, while an empty
			// answer with an empty score is read as 0 with no log.
			if(!(string.IsNullOrEmpty(answer) && string.IsNullOrEmpty(score)))
				Debug.LogError("Failed To Convert " + colName + " string: " + score + " to int");
			return 0;
		}

		/// <summary>
		/// Fixed at the thirteen columns below; keep it in step if a column is added.
		/// </summary>
		public int Length{ get{ return 13; } }
		/// <summary>
		/// Gives the same value as GetStringDataByIndex.
		/// </summary>
		public string this[int i] { get { return GetStringDataByIndex(i); } }
		
		public string GetStringDataByIndex(int index)
		{
			// An odd index 2k−1 is answer k and the even index 2k is its score; for example, 4 is
			// answer 2's score. A string field that is null throws when ToString is called on it.
			string value = string.Empty;
			// An index outside 0..12 returns an empty string rather than throwing.
			switch(index)
			{
			case 0:
				value = _question.ToString();
				break;
			case 1:
				value = _answer1.ToString();
				break;
			case 2:
				// Scores are ints, so an unused slot reads "0" here, not the empty string its
				// answer gives.
				value = _answer1score.ToString();
				break;
			case 3:
				value = _answer2.ToString();
				break;
			case 4:
				value = _answer2score.ToString();
				break;
			case 5:
				value = _answer3.ToString();
				break;
			case 6:
				value = _answer3score.ToString();
				break;
			case 7:
				value = _answer4.ToString();
				break;
			case 8:
				value = _answer4score.ToString();
				break;
			case 9:
				value = _answer5.ToString();
				break;
			case 10:
				value = _answer5score.ToString();
				break;
			case 11:
				value = _answer6.ToString();
				break;
			case 12:
				value = _answer6score.ToString();
				break;
			}
			return value;
		}
		public string GetStringData(string colID)
		{
			string value = string.Empty;
			// Names are lowercased first, so "Answer1Score" matches; an unknown name gives an
			// empty string.
			switch(colID.ToLower())
			{
			case "question":
				value = _question.ToString();
				break;
			case "answer1":
				value = _answer1.ToString();
				break;
			case "answer1score":
				value = _answer1score.ToString();
				break;
			case "answer2":
				value = _answer2.ToString();
				break;
			case "answer2score":
				value = _answer2score.ToString();
				break;
			case "answer3":
				value = _answer3.ToString();
				break;
			case "answer3score":
				value = _answer3score.ToString();
				break;
			case "answer4":
				value = _answer4.ToString();
				break;
			case "answer4score":
				value = _answer4score.ToString();
				break;
			case "answer5":
				value = _answer5.ToString();
				break;
			case "answer5score":
				value = _answer5score.ToString();
				break;
			case "answer6":
				value = _answer6.ToString();
				break;
			case "answer6score":
				value = _answer6score.ToString();
				break;
			}
			return value;
		}
		/// <summary>
		/// Each column is written as "{name : value} " in column order, ending with a space; unused
		/// scores show 0.
		/// </summary>
		public override string ToString()
		{
			string myData = string.Empty;
			myData += "{question : " + _question.ToString() + "} ";
			myData += "{answer1 : " + _answer1.ToString() + "} ";
			myData += "{answer1score : " + _answer1score.ToString() + "} ";
			myData += "{answer2 : " + _answer2.ToString() + "} ";
			myData += "{answer2score : " + _answer2score.ToString() + "} ";
			myData += "{answer3 : " + _answer3.ToString() + "} ";
			myData += "{answer3score : " + _answer3score.ToString() + "} ";
			myData += "{answer4 : " + _answer4.ToString() + "} ";
			myData += "{answer4score : " + _answer4score.ToString() + "} ";
			myData += "{answer5 : " + _answer5.ToString() + "} ";
			myData += "{answer5score : " + _answer5score.ToString() + "} ";
			myData += "{answer6 : " + _answer6.ToString() + "} ";
			myData += "{answer6score : " + _answer6score.ToString() + "} ";
			return myData;
		}
	}
}
