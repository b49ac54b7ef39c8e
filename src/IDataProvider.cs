/*
 * Declares a refreshable source that returns string values by string key.
 */
using UnityEngine;

public interface IDataProvider {

	void Refresh();
	string GetValue(string key);
	
}
