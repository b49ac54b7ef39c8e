/*
 * Runs one quiz. StartTest resets state and shows the first question, and each answer button
 * reports a score that is tallied per value. After the last question, the most frequent score
 * picks the result screen. Moving to the next question hides the question animation, waits 0.1
 * seconds, then loads the next question; answers that arrive during that wait are dropped.
 * Analytics events are sent when the quiz starts and when it finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using beffio.OneMinuteGUI;
using UnityEngine.Cloud.Analytics;
using System.Collections.Generic;

public class TestController : MonoBehaviour {

	public Text questionsTestTitleText;
	public Text questionText;

	public CenterHorizontalLayout answersLayout;

	public AnswerButton[] answerButtons;

	public Text progressText;
	public Slider progressSlider;

	public MenuManager menuManager;
	public GameObject resultMenu;

	public Animator questionAnimator;

	public Text resultsTestTitleText;
	public Text resultTitle;
	public Text resultText;

	public Image otherGameIcon;
	public Text otherGameName;
	public Text otherGameCode;


	int currentQuestionIndex = 0;

	TestData test;

	int testScore = 0;

	int[] testScores;

	// True while the next question comes in; answers given then are ignored.
	bool changingQuestion = false;

	public OtherGames otherGames;

	void Start()
	{
		foreach(AnswerButton a in answerButtons)
		{
			// Subscribed once in Start, so every answer button reports through AnswerChosen.
			a.AnswerChosen += AnswerChosen;
		}
	}

	public void StartTest(TestData test)
	{
		this.test = test;
		currentQuestionIndex = 0;
		testScore = 0;
		changingQuestion = false;
		// Six counters, one for each answer score from 1 to 6.
		testScores = new int[6];
		
		questionsTestTitleText.text = test.Name;
		resultsTestTitleText.text = test.Name;
		
		progressSlider.minValue = 0;
		progressSlider.maxValue = test.Questions.Count;


		RefreshQuestion();
		RefreshAnswerButtons();
		RefreshProgress();
		
		UnityAnalytics.CustomEvent("QuizzStarted", new Dictionary<string, object>{{"Quizz", test.TestID.ToString()}} );
	}

	void RefreshProgress()
	{
		// Progress is shown 1-based: at index 0 of 5 questions this reads 1/5.
		progressSlider.value = currentQuestionIndex + 1;
		progressText.text = (currentQuestionIndex + 1) + "/" + test.Questions.Count;
	}

	void RefreshQuestion()
	{
		questionText.text = test.Questions[currentQuestionIndex].QuestionText;
	}

	void RefreshAnswerButtons()
	{
		for(int i = 0; i < answerButtons.Length; i++){
			// Buttons past the answer count are hidden but still read their answer slot, so
			// answerButtons must not have more than the six answer slots.
			answerButtons[i].gameObject.SetActive( i < test.Questions[currentQuestionIndex].Answers.Count );
			answerButtons[i].Caption = test.Questions[currentQuestionIndex].Answers[i].AnswerText;
			answerButtons[i].Score = test.Questions[currentQuestionIndex].Answers[i].Score;
		}
		answersLayout.UpdateLayout();
	}

	void AnswerChosen(int score)
	{
		if(changingQuestion) return;
		// A score of 3 increments testScores[2]; any score outside 1 to 6 would fall outside the
		// array.
		testScores[score - 1]++;
		Next();
	}

    void Next()
    {
		// At the last index, Count minus one, the result is shown instead of advancing to another
		// question.
		if( currentQuestionIndex >= test.Questions.Count - 1)
        {
			ShowResult();
        }
        else
		{
			AnimateNextQuestion();
		}
    }

	void AnimateNextQuestion()
	{
		StartCoroutine(AnimateNextQuestionCoroutine());
	}

	IEnumerator AnimateNextQuestionCoroutine()
	{
		changingQuestion = true;
		questionAnimator.SetBool("Shown", false);
		yield return new WaitForSeconds(.1f);

		ShowNextQuestion();
		questionAnimator.SetBool("Shown", true);
		changingQuestion = false;
	}

	void ShowNextQuestion()
	{
		currentQuestionIndex++;
		RefreshQuestion();
		RefreshAnswerButtons();	
		RefreshProgress();	
	}

	void ShowResult()
	{
		RefreshResult();
		menuManager.GoToMenu(resultMenu);
	}

	void RefreshResult()
	{
		// Example: with 5 questions and 3 as the most frequent score, finalScore is 15.
		int finalScore = GetMostFrequentAnswer() * test.Questions.Count;
		TestData.ResultsData.ResultData result = test.Results.GetResultForScore(finalScore);
		resultTitle.text = result.Title;
		resultText.text = result.Description;

		OtherGames.GameConfig gameConfig = otherGames.GetGameConfig(result.Game);

		otherGameIcon.sprite = gameConfig.icon;
		otherGameName.text = gameConfig.name;
		otherGameCode.text = result.Code;

		UnityAnalytics.CustomEvent(
			"QuizzFinished", 
			new Dictionary<string, object>{
				{"Quizz", test.TestID.ToString()},
				{"Result", result.ResultID},
				{"ResultScore", finalScore}	
			}
		);
	}

	int GetMostFrequentAnswer()
	{
		int score = 0;
		
		int scoreOccurences = 0;
		
		// Strict greater-than keeps the lowest score on ties. Counts of {2,3,3,0,0,0} give index 1
		// and return 2; all zeros return 1.
		for(int i = 0; i < testScores.Length; i++)
		{
			if(testScores[i] > scoreOccurences)
			{
				scoreOccurences = testScores[i];
				score = i;
			}
		}

		return score + 1;
	}


}
