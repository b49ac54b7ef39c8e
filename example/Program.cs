/*
 * Runs the quiz from the console: the scene is built and stepped once, then each input line is
 * either refused or turned into a click, three steps and a reprint. Click and Print both take the
 * valid range from Choices, so the numbers accepted always match the numbers listed.
 */
using System;
using UnityEngine;

/// <summary>
/// Does the host's part for the quiz scene: builds it, steps frames, turns each input line into a click and
/// prints what the shown menu says.
/// </summary>
class Program {

	static void Main()
	{
		QuizScene.Parts quiz = QuizScene.Build();
		EngineHost.Step(0.1f);
		Print(quiz);
		string line;
		// The loop stops when the result menu becomes current or when input ends and ReadLine
		// returns null.
		while(quiz.menuManager.currentMenu != quiz.resultMenu && (line = Console.ReadLine()) != null)
		{
			if(!Click(quiz, line))
			{
				Console.WriteLine("\"" + line + "\" is not a choice. Choose 1-" + Choices(quiz) + ":");
				continue;
			}
			// Long enough for the 0.1 s question animation.
			for(int i = 0; i < 3; i++)
				EngineHost.Step(0.1f);
			Print(quiz);
		}
	}

	static int Choices(QuizScene.Parts quiz)
	{
		if(quiz.menuManager.currentMenu == quiz.quizListMenu)
			return quiz.testButtons.Length;
		int active = 0;
		// Only the leading run of active buttons counts. With Answer1 to Answer3 active and
		// Answer4 inactive the result is 3, and any active button after that gap is ignored.
		while(active < quiz.answerButtons.Length && quiz.answerButtons[active].gameObject.activeSelf)
			active++;
		return active;
	}

	static bool Click(QuizScene.Parts quiz, string line)
	{
		int n;
		// The input is trimmed first, so " 2 " reads as 2; "0", text, or a number above Choices is
		// refused.
		if(!int.TryParse(line.Trim(), out n) || n < 1 || n > Choices(quiz))
			return false;
		if(quiz.menuManager.currentMenu == quiz.quizListMenu)
			quiz.Click(quiz.testButtons[n - 1]);
		else
			quiz.answerButtons[n - 1].Clicked();
		return true;
	}

	static void Print(QuizScene.Parts quiz)
	{
		TestController c = quiz.controller;
		Console.WriteLine();
		if(quiz.menuManager.currentMenu == quiz.quizListMenu)
		{
			for(int i = 0; i < quiz.testButtons.Length; i++)
				Console.WriteLine((i + 1) + ". " + quiz.testButtons[i].nameText.text + " - " + quiz.testButtons[i].descriptionText.text);
		}
		else if(quiz.menuManager.currentMenu == quiz.questionsMenu)
		{
			Console.WriteLine(c.questionsTestTitleText.text);
			Console.WriteLine(c.questionText.text);
			for(int i = 0; i < Choices(quiz); i++)
				Console.WriteLine("  " + (i + 1) + ". " + quiz.answerButtons[i].Caption);
			Console.WriteLine(c.progressText.text);
		}
		else
		{
			Console.WriteLine(c.resultsTestTitleText.text);
			Console.WriteLine(c.resultTitle.text);
			Console.WriteLine(c.resultText.text);
			Console.WriteLine("Try " + c.otherGameName.text + " with the code " + c.otherGameCode.text);
			// The result screen returns early and so gets no closing prompt.
			return;
		}
		Console.WriteLine("Choose 1-" + Choices(quiz) + ":");
	}
}
