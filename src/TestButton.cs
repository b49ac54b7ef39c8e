/*
 * Shows a test's name and description, read once from its spreadsheet row and then cached. When
 * applied, it asks the test manager to start that test.
 */
using UnityEngine;
using GoogleFu;
using UnityEngine.UI;

public class TestButton : MonoBehaviour {

	public GoogleFu.Tests.rowIds testID;

	GoogleFu.TestsRow dataRow;
	GoogleFu.TestsRow DataRow
	{
		get
		{
			if(dataRow == null)
				dataRow = GoogleFu.Tests.Instance.GetRow(testID);
			return dataRow;
		}
	}

	public Text nameText;
	public Text descriptionText;

	void Start()
	{
		Refresh();
	}

	void Refresh()
	{
		nameText.text = DataRow._name;
		descriptionText.text = DataRow._description;
	}

	public void ApplyCurrentTest()
	{
		TestManager.Instance.StartTest(testID);
	}
}
