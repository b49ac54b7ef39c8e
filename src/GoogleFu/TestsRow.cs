/*
 * Holds one row of a four-column table: name, description, questions and results, with the last
 * two parsed from text to int. Values are read back as strings either by column position 0 to 3 or
 * by column name, and ToString joins all four into one line.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace GoogleFu{
	[System.Serializable]
	public class TestsRow : IGoogleFuRow {
		public string _name;
		public string _description;
		public int _questions;
		public int _results;
		static Dictionary<string, int> colIDmap;
		public TestsRow(string __name, string __description, string __questions, string __results)
		{
			_name = __name;
			_description = __description;
			int _int_ques;
			// If parsing fails, the error is logged and the field keeps its default of 0, so the
			// row is still built.
			if(System.Int32.TryParse(__questions, out _int_ques))
				_questions = _int_ques;
			else
				Debug.LogError("Failed To Convert questions string: " + __questions + " to int");
			int _int_res;
			if(System.Int32.TryParse(__results, out _int_res))
				_results = _int_res;
			else
				Debug.LogError("Failed To Convert results string: " + __results + " to int");
		}
		
		/// <summary>
		/// Matches the four positions handled by GetStringDataByIndex.
		/// </summary>
		public int Length{ get{ return 4; } }
		public string this[int i] { get { return GetStringDataByIndex(i); } }
		
		public string GetStringDataByIndex(int index)
		{
			string value = string.Empty;
			// Any index outside 0 to 3 falls through and returns an empty string.
			switch(index)
			{
			case 0:
				value = _name.ToString();
				break;
			case 1:
				value = _description.ToString();
				break;
			case 2:
				value = _questions.ToString();
				break;
			case 3:
				value = _results.ToString();
				break;
			}
			return value;
		}
		public string GetStringData(string colID)
		{
			string value = string.Empty;
			// Names match case-insensitively, so "Questions" finds _questions, and an unknown name
			// returns an empty string.
			switch(colID.ToLower())
			{
			case "name":
				value = _name.ToString();
				break;
			case "description":
				value = _description.ToString();
				break;
			case "questions":
				value = _questions.ToString();
				break;
			case "results":
				value = _results.ToString();
				break;
			}
			return value;
		}
		public override string ToString()
		{
			string myData = string.Empty;
			myData += "{name : " + _name.ToString() + "} ";
			myData += "{description : " + _description.ToString() + "} ";
			myData += "{questions : " + _questions.ToString() + "} ";
			myData += "{results : " + _results.ToString() + "} ";
			return myData;
		}
	}
}
