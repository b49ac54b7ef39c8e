/*
 * Declares how to read a row's string value by a column ID string.
 */
using UnityEngine;

namespace GoogleFu
{
	public interface IGoogleFuRow
	{
		string GetStringData( string in_colID );

	}
}
