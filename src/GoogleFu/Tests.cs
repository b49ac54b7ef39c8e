using UnityEngine;
using System;
using System.Collections.Generic;
namespace GoogleFu{
	/// <summary>
	/// The quiz sheet: one row per quiz, in rowIds order.
	/// </summary>
	[System.Serializable]
	public class Tests : IGoogleFuDB {
		public enum rowIds {
			ANIMAL, HOLIDAY
		};
		public List<TestsRow> Rows = new List<TestsRow>();
		static readonly Tests instance = new Tests();
		public static Tests Instance { get { return instance; } }
		private Tests()
		{
			Rows.Add(new TestsRow("Which animal are you?", "Three questions to find your inner animal.", "3", "3"));
			Rows.Add(new TestsRow("Your perfect holiday", "Four questions to plan your next trip.", "4", "2"));
		}
		/// <summary>
		/// The string must be a rowIds name; any other throws ArgumentException.
		/// </summary>
		public IGoogleFuRow GetGenRow(string in_RowString)
		{
			return GetRow((rowIds)Enum.Parse(typeof(rowIds), in_RowString));
		}
		public TestsRow GetRow(rowIds in_RowID)
		{
			return Rows[(int)in_RowID];
		}
	}
}
