using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One answer of the current question. Its UI Button's onClick calls Clicked, which reports the
/// answer's score through AnswerChosen.
/// </summary>
public class AnswerButton : MonoBehaviour {

	public event System.Action<int> AnswerChosen;

	public Text caption;

	public string Caption
	{
		get
		{
			return caption.text;
		}
		set
		{
			caption.text = value;
		}
	}

	public int Score
	{
		get;
		set;
	}

	public void Clicked()
	{
		if(AnswerChosen != null)
			AnswerChosen(Score);
	}
}
