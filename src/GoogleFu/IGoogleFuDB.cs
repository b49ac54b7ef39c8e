/*
 * Declares how to look up a row object by a string row key.
 */
using UnityEngine;

namespace GoogleFu
{
	public interface IGoogleFuDB
	{
		IGoogleFuRow GetGenRow(string in_rowString);
	}
}
