/*
 * Holds one six-column row of results data: title, description, minimum score, maximum score, game
 * and code. The constructor takes every column as a string and parses the two score columns to
 * int. Values can be read back as strings either by position, through the indexer and ResultsCols,
 * or by column name. ToString joins all six columns in a fixed order.
 */
using UnityEngine;

using System.Collections.Generic;

using System;

using GoogleFu;


namespace GoogleFu {

/// <summary>
/// Marked serializable so Unity can serialize the public fields.
/// </summary>
[Serializable]
public class ResultsRow : IGoogleFuRow {
	       	     public string _title;
	       	     public string _description;
	       	     public int _minscore;
	       	     public int _maxscore;
	       	     public string _game;
	       	     public string _code;

	       private static Dictionary<string, int> _colIDToIndex;
	       public ResultsRow(string __title, string __description, string __minscore, string __maxscore, string __game, string __code) {
	       	      _title = __title;
	       	      _description = __description;
	       	      int tempMinscore;
	       	      // For example, "12" stores 12. An empty, null or non-numeric string such as
	       	      // "abc" logs an error, and the field keeps its default of 0.
	       	      if (int.TryParse(__minscore, out tempMinscore)) {
	       	      	  _minscore = tempMinscore;
	       	      } else {
	       	      	  Debug.LogError("Failed To Convert minscore string: " + __minscore + " to int");
	       	      	  
	       	      }
	       	      int tempMaxscore;
	       	      if (int.TryParse(__maxscore, out tempMaxscore)) {
	       	      	  _maxscore = tempMaxscore;
	       	      } else {
	       	      	  Debug.LogError("Failed To Convert maxscore string: " + __maxscore + " to int");
	       	      	  
	       	      }
	       	      _game = __game;
	       	      _code = __code;
	       	      
	       }
	       /// <summary>
	       /// Equals the number of columns that GetStringDataByIndex and GetStringData recognise.
	       /// </summary>
	       public int Length {
	       	      get { return 6; }
	       }

	       /// <summary>
	       /// Read-only; it delegates to GetStringDataByIndex, so it has the same empty-string
	       /// result for out-of-range indices.
	       /// </summary>
	       public string this [int i] {
		      get { return GetStringDataByIndex(i); }
	       }

	       /// <summary>
	       /// Indices follow ResultsCols; an index outside those cases returns an empty string
	       /// instead of throwing.
	       /// </summary>
	       public string GetStringDataByIndex(int index) {
	       	      string ret = string.Empty;
	       	      switch(index) {

	       	      case (int)ResultsCols.title:
	       	      ret = _title.ToString();
	       	      break;
	       	      case (int)ResultsCols.description:
	       	      ret = _description.ToString();
	       	      break;
	       	      case (int)ResultsCols.minscore:
	       	      ret = _minscore.ToString();
	       	      break;
	       	      case (int)ResultsCols.maxscore:
	       	      ret = _maxscore.ToString();
	       	      break;
	       	      case (int)ResultsCols.game:
	       	      ret = _game.ToString();
	       	      break;
	       	      case (int)ResultsCols.code:
	       	      ret = _code.ToString();
	       	      break;

	       	      }
	       	      return ret;
	       }
	       
	       public string GetStringData(string colID) {
	   string ret = string.Empty;
		// Lower-casing makes the lookup case-insensitive, so "MinScore" and "minscore" both return
		// _minscore. A name that matches no column returns an empty string, and a null colID
		// throws.
		switch (colID.ToLower())
		{
		case "title": 
		ret = _title.ToString();
		break;
		case "description": 
		ret = _description.ToString();
		break;
		case "minscore": 
		ret = _minscore.ToString();
		break;
		case "maxscore": 
		ret = _maxscore.ToString();
		break;
		case "game": 
		ret = _game.ToString();
		break;
		case "code": 
		ret = _code.ToString();
		break;
		
		}
		return ret;
	       }

	   public override string ToString()
	{
		string ret = string.Empty;
		// Each column is written as "{name : value} " in constructor order. A null string field
		// would throw here, because ToString is called on it.
		ret += "{title : " + _title.ToString() + "} ";
		ret += "{description : " + _description.ToString() + "} ";
		ret += "{minscore : " + _minscore.ToString() + "} ";
		ret += "{maxscore : " + _maxscore.ToString() + "} ";
		ret += "{game : " + _game.ToString() + "} ";
		ret += "{code : " + _code.ToString() + "} ";
		
		return ret;
	}
	       	     
}

}
