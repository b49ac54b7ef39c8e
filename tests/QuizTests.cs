/*
 * Tests the quiz flow that QuizScene.Build sets up: the list of quiz buttons, the question screen
 * with its progress text and slider, the hide between questions, and the result screen with its
 * other-game offer and analytics events. Answer picks buttons by score rather than by position,
 * because only the active buttons of the current question count.
 */
using UnityEngine;
using Xunit;

public class QuizTests : SceneTest
{
    /// <summary>
    /// For each score, clicks the first active answer button with that score, then waits a frame
    /// for the next question to show.
    /// </summary>
    private static void Answer(QuizScene.Parts quiz, params int[] scores)
    {
        foreach (int score in scores)
        {
            System.Array.Find(quiz.answerButtons, b => b.gameObject.activeSelf && b.Score == score).Clicked();
            Frames(1);
        }
    }

    [Fact]
    public void QuizButtonShowsItsQuizAndStartsIt()
    {
        QuizScene.Parts quiz = QuizScene.Build();
        Frames(1);
        TestButton holiday = quiz.testButtons[1];
        Assert.Equal("Your perfect holiday", holiday.nameText.text);
        Assert.Equal("Four questions to plan your next trip.", holiday.descriptionText.text);

        quiz.Click(holiday);
        Frames(1);
        TestController c = quiz.controller;
        Assert.True(quiz.questionsMenu.activeSelf);
        Assert.False(quiz.quizListMenu.activeSelf);
        Assert.Equal("Your perfect holiday", c.questionsTestTitleText.text);
        Assert.Equal("How do you like to travel?", c.questionText.text);
        Assert.Equal(new[] { "By train", "On foot", "By car", "By plane" },
            System.Array.ConvertAll(quiz.answerButtons[..4], b => b.Caption));
        // The first holiday question has four answers, so the last two of the six buttons are
        // hidden.
        Assert.Equal(new[] { true, true, true, true, false, false },
            System.Array.ConvertAll(quiz.answerButtons, b => b.gameObject.activeSelf));
        Assert.Equal("1/4", c.progressText.text);
        Assert.Equal((1f, 4f), (c.progressSlider.value, c.progressSlider.maxValue));
    }

    [Fact]
    public void AnsweringWalksTheQuestionsToTheResult()
    {
        QuizScene.Parts quiz = QuizScene.Build();
        Frames(1);
        quiz.Click(quiz.testButtons[0]);
        TestController c = quiz.controller;

        // The second click lands while the first question is hiding (Shown is false) and is
        // ignored. The first question stays in the text, and after a frame the progress reads 2/3,
        // not 3/3.
        quiz.answerButtons[0].Clicked();
        quiz.answerButtons[1].Clicked();
        Assert.Equal("How do you spend a free afternoon?", c.questionText.text);
        Assert.False(c.questionAnimator.GetBool("Shown"));
        Frames(1);
        Assert.Equal("What do you have for breakfast?", c.questionText.text);
        Assert.Equal(("2/3", 2f), (c.progressText.text, c.progressSlider.value));
        Assert.True(c.questionAnimator.GetBool("Shown"));

        quiz.answerButtons[1].Clicked();
        Assert.False(c.questionAnimator.GetBool("Shown"));
        Frames(1);
        Assert.Equal("Where would you like to live?", c.questionText.text);
        Assert.Equal("3/3", c.progressText.text);
        Assert.True(c.questionAnimator.GetBool("Shown"));

        // The last answer opens the result menu at once, without waiting a frame.
        quiz.answerButtons[0].Clicked();
        Assert.Same(quiz.resultMenu, quiz.menuManager.currentMenu);
        Assert.True(quiz.resultMenu.activeSelf);
        Assert.False(quiz.questionsMenu.activeSelf);
        Assert.Equal("Which animal are you?", c.resultsTestTitleText.text);
        Assert.Equal("The Owl", c.resultTitle.text);
        Assert.Equal("You are calm and thoughtful, and you like your own company.", c.resultText.text);
        Assert.Same(quiz.otherGames.GetGameConfig("GAME_PUZZLE").icon, c.otherGameIcon.sprite);
        Assert.Equal("Puzzle Garden", c.otherGameName.text);
        Assert.Equal("OWL10", c.otherGameCode.text);

        string log = Log;
        // The three analytics events must appear in this order: analytics start, quiz start, quiz
        // finish.
        int started = log.IndexOf("Analytics event QuizzStarted: Quizz=ANIMAL");
        int finished = log.IndexOf("Analytics event QuizzFinished: Quizz=ANIMAL, Result=ANIMAL_RESULT_1, ResultScore=3");
        Assert.InRange(log.IndexOf("Analytics started"), 0, started);
        Assert.InRange(started, 0, finished);
    }

    [Fact]
    public void ResultIsMostFrequentScoreTimesCountAndNextQuizStartsAfresh()
    {
        QuizScene.Parts quiz = QuizScene.Build();
        Frames(1);
        quiz.Click(quiz.testButtons[0]);
        // 4 is the most frequent score, and 4 times the three questions gives 12.
        Answer(quiz, 4, 6, 4);
        Assert.Equal("The Dolphin", quiz.controller.resultTitle.text);
        Assert.Contains("Result=ANIMAL_RESULT_2, ResultScore=12", Log);

        // Going back to the list and choosing another quiz resets the progress to 1/4 on four
        // questions.
        quiz.menuManager.GoToMenu(quiz.quizListMenu);
        quiz.Click(quiz.testButtons[1]);
        Assert.Equal("How do you like to travel?", quiz.controller.questionText.text);
        Assert.Equal(("1/4", 1f, 4f), (quiz.controller.progressText.text,
            quiz.controller.progressSlider.value, quiz.controller.progressSlider.maxValue));
        // All different: the tie goes to the lowest, 3 * 4.
        Answer(quiz, 3, 4, 6, 5);
        Assert.Equal("A quiet cabin", quiz.controller.resultTitle.text);
        Assert.Contains("Result=HOLIDAY_RESULT_1, ResultScore=12", Log);
    }
}
