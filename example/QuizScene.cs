/*
 * Builds the whole quiz UI under one canvas that stays inactive until every field is set, so the
 * added components only wake once their references exist. Only the quiz list menu is left active,
 * and the menu manager starts on it. There is one test button for each Tests.rowIds value, and a
 * controller is wired to labels on the questions and result menus, to six answer buttons and to
 * the shared menu manager. The Parts returned keep references to the same objects, so the host
 * sees every change the controller makes.
 */
using UnityEngine;
using UnityEngine.UI;
using beffio.OneMinuteGUI;

/// <summary>
/// Builds the quiz scene as its scene file holds it: objects made inactive, fields set as the Inspector
/// would, then activated.
/// </summary>
public static class QuizScene {

	/// <summary>
	/// What a host needs. The texts are the controller's fields; the TestButtons' texts are theirs.
	/// </summary>
	public class Parts
	{
		public TestButton[] testButtons;
		public AnswerButton[] answerButtons;
		public MenuManager menuManager;
		public GameObject quizListMenu;
		public GameObject questionsMenu;
		public GameObject resultMenu;
		public TestController controller;
		public OtherGames otherGames;

		/// <summary>
		/// A TestButton's onClick list: ApplyCurrentTest, then the questions menu.
		/// </summary>
		public void Click(TestButton button)
		{
			// The test is applied before the menu changes, so the questions menu opens on the
			// chosen test.
			button.ApplyCurrentTest();
			menuManager.GoToMenu(questionsMenu);
		}
	}

	public static Parts Build()
	{
		GameObject canvas = new GameObject("Canvas");
		// Children made under an inactive parent stay inactive, so Awake on the components added
		// below is held back until the canvas is activated.
		canvas.SetActive(false);
		Parts parts = new Parts();

		parts.quizListMenu = Child("QuizListMenu", canvas);
		parts.questionsMenu = Child("QuestionsMenu", canvas);
		parts.resultMenu = Child("ResultMenu", canvas);
		// These two menus stay hidden even after the canvas is activated; the host tells screens
		// apart by comparing currentMenu with these objects.
		parts.questionsMenu.SetActive(false);
		parts.resultMenu.SetActive(false);
		parts.menuManager = Child("MenuManager", canvas).AddComponent<MenuManager>();
		parts.menuManager.currentMenu = parts.quizListMenu;

		// Buttons follow the enum's declaration order, so ANIMAL gets TestButton1 and HOLIDAY gets
		// TestButton2.
		System.Array ids = System.Enum.GetValues(typeof(GoogleFu.Tests.rowIds));
		parts.testButtons = new TestButton[ids.Length];
		for(int i = 0; i < ids.Length; i++)
		{
			TestButton button = Child("TestButton" + (i + 1), parts.quizListMenu).AddComponent<TestButton>();
			button.testID = (GoogleFu.Tests.rowIds)ids.GetValue(i);
			button.nameText = Label("Name", button.gameObject);
			button.descriptionText = Label("Description", button.gameObject);
			parts.testButtons[i] = button;
		}

		parts.otherGames = Child("OtherGames", canvas).AddComponent<OtherGames>();
		parts.otherGames.gameConfigs = new OtherGames.GameConfig[] {
			Game("GAME_SPACE", "Space Hopper"), Game("GAME_PUZZLE", "Puzzle Garden") };

		TestController c = Child("TestController", canvas).AddComponent<TestController>();
		c.questionsTestTitleText = Label("Title", parts.questionsMenu);
		c.questionText = Label("Question", parts.questionsMenu);
		c.questionAnimator = c.questionText.gameObject.AddComponent<Animator>();
		c.answersLayout = Child("Answers", parts.questionsMenu).AddComponent<CenterHorizontalLayout>();
		// Six buttons, one for each answer slot a question row can hold.
		c.answerButtons = new AnswerButton[6];
		for(int i = 0; i < c.answerButtons.Length; i++)
		{
			c.answerButtons[i] = Child("Answer" + (i + 1), c.answersLayout.gameObject).AddComponent<AnswerButton>();
			c.answerButtons[i].caption = Label("Caption", c.answerButtons[i].gameObject);
		}
		c.progressText = Label("Progress", parts.questionsMenu);
		c.progressSlider = c.progressText.gameObject.AddComponent<Slider>();
		c.resultsTestTitleText = Label("Title", parts.resultMenu);
		c.resultTitle = Label("ResultTitle", parts.resultMenu);
		c.resultText = Label("ResultText", parts.resultMenu);
		c.otherGameIcon = Child("OtherGameIcon", parts.resultMenu).AddComponent<Image>();
		c.otherGameName = Label("OtherGameName", parts.resultMenu);
		c.otherGameCode = Label("OtherGameCode", parts.resultMenu);
		// The controller shares the MenuManager, result menu and OtherGames stored in Parts, so
		// its menu changes show up in the host's currentMenu checks.
		c.menuManager = parts.menuManager;
		c.resultMenu = parts.resultMenu;
		c.otherGames = parts.otherGames;
		parts.controller = c;
		// This is the same array as the controller's, not a copy.
		parts.answerButtons = c.answerButtons;

		Child("TestManager", canvas).AddComponent<TestManager>().TestController = c;
		Child("Analytics", canvas).AddComponent<UnityAnalyticsIntegration>();

		// Activating the canvas wakes every component added above, with all its fields already
		// set.
		canvas.SetActive(true);
		return parts;
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	static Text Label(string name, GameObject parent)
	{
		return Child(name, parent).AddComponent<Text>();
	}

	static OtherGames.GameConfig Game(string id, string name)
	{
		OtherGames.GameConfig game = new OtherGames.GameConfig();
		game.id = id;
		game.name = name;
		// Each game gets a 1×1 sprite with a centred pivot, so the result icon always has a sprite
		// to show.
		game.icon = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
		return game;
	}
}
