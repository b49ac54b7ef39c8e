/*
 * Wraps the spreadsheet rows for one quiz. TestData reads its test row to learn the question and
 * result counts. It then builds question and result wrappers whose row keys are the test id plus a
 * numbered suffix. TestData, QuestionData and ResultData each fetch their row on first use and
 * cache it. Each question builds its six answer slots from its row the first time Answers is read.
 * ResultsData maps a total score to a result using inclusive min and max bounds.
 */
using UnityEngine;
using GoogleFu;

public class TestData {

	GoogleFu.TestsRow dataRow;
	GoogleFu.TestsRow DataRow
	{
		get
		{
			// Relies on TestID, so it must not be read before TestID is set.
			if(dataRow == null)
				dataRow = GoogleFu.Tests.Instance.GetRow(TestID);
			return dataRow;
		}
	}	

	public string Name
	{
		get
		{
			return DataRow._name;
		}
	}

	public GoogleFu.Tests.rowIds TestID
	{
		get;
		private set;
	}



	public QuestionsData Questions
	{
		get;
		private set;
	}

	public ResultsData Results
	{
		get;
		private set;
	}

	private TestData(GoogleFu.Tests.rowIds testID)
	{
		// Set first, since the DataRow reads below look the row up by TestID.
		TestID = testID;

		Questions = QuestionsData.FromTestID(TestID, DataRow._questions);
		Results = ResultsData.FromTestID(TestID, DataRow._results);
	}

	public static TestData FromTestID(GoogleFu.Tests.rowIds testID)
	{
		return new TestData(testID);
	}



	public class QuestionsData
	{
		
		GoogleFu.Tests.rowIds testID;

		QuestionData[] questionData;

		private QuestionsData(GoogleFu.Tests.rowIds testID, int questionCount)
		{
			this.testID = testID;

			questionData = new QuestionData[questionCount];

			for(int i = 0; i < questionCount; i++)
			{
				// Keys start at 1: with a question count of 3, the suffixes _QUESTION_1 to
				// _QUESTION_3 follow the test id's enum name.
				questionData[i] = QuestionData.FromQuestionID(this.testID.ToString()+"_QUESTION_"+(i+1));
			}
		}

		public static QuestionsData FromTestID(GoogleFu.Tests.rowIds testID, int questionCount)
		{
			return new QuestionsData(testID, questionCount);
		}

		public QuestionData this[int i]
		{
			get
			{
				return questionData[i];
			}
		}

		public int Count
		{
			get
			{
				return questionData.Length;
			}
		}



		public class QuestionData
		{
			string questionID;
			
			GoogleFu.QuestionsRow dataRow;

			GoogleFu.QuestionsRow DataRow
			{
				get
				{
					if(dataRow == null)
						dataRow = GoogleFu.Questions.Instance.GetRow(questionID);
					return dataRow;
				}
			}	

			AnswersData answers;

			public AnswersData Answers
			{
				get
				{
					// Built once from the row; later reads return the same object.
					if(answers == null)
						answers = AnswersData.FromDataRow(DataRow);
					return answers;
				}
			}		

			public string QuestionText
			{
				get
				{
					return DataRow._question;
				}
			}

			private QuestionData(string questionID)
			{
				this.questionID = questionID;
			}

			public static QuestionData FromQuestionID(string questionID)
			{
				return new QuestionData(questionID);
			}



			public class AnswersData
			{
				
				private AnswersData(GoogleFu.QuestionsRow dataRow)
				{
					this.dataRow = dataRow;

					FillAnswers();
				}

				public static AnswersData FromDataRow(GoogleFu.QuestionsRow dataRow)
				{
					return new AnswersData(dataRow);
				}


				/// <summary>
				/// Field initializers run before the constructor body, so this array already exists
				/// when FillAnswers fills it.
				/// </summary>
				AnswerData[] answers = new AnswerData[6];
				
				int nonEmptyAnswersCount;

				GoogleFu.QuestionsRow dataRow;

				public AnswerData this[int i]
				{
					get
					{
						return answers[i];
					}
				}

				public int Count
				{
					get
					{
						// The number of non-empty answer texts, which can be fewer than the six
						// slots the indexer exposes.
						return nonEmptyAnswersCount;
					}
					private set
					{
						nonEmptyAnswersCount = value;
					}
				}

				void FillAnswers()
				{
					answers[0] = AnswerData.FromData(dataRow._answer1, dataRow._answer1score);
					answers[1] = AnswerData.FromData(dataRow._answer2, dataRow._answer2score);
					answers[2] = AnswerData.FromData(dataRow._answer3, dataRow._answer3score);
					answers[3] = AnswerData.FromData(dataRow._answer4, dataRow._answer4score);
					answers[4] = AnswerData.FromData(dataRow._answer5, dataRow._answer5score);
					answers[5] = AnswerData.FromData(dataRow._answer6, dataRow._answer6score);

					int nonEmptyCounter = 0;
					// Counts every non-empty text in any slot. TestController shows only the first
					// Count buttons, so a blank slot before a filled one would hide a filled
					// answer.
					for(int i = 0; i < answers.Length; i++)
						if(!string.IsNullOrEmpty(answers[i].AnswerText)) nonEmptyCounter++;
					Count = nonEmptyCounter;
				}

				public class AnswerData
				{
					private AnswerData(string answerText, int score)
					{
						AnswerText = answerText;
						Score = score;
					}

					public static AnswerData FromData(string answerText, int score)
					{
						return new AnswerData(answerText, score);
					}

					public string AnswerText
					{
						get;
						private set;
					}

					public int Score
					{
						get;
						private set;
					}
				}
			}
		}
	}

	public class ResultsData
	{
		GoogleFu.Tests.rowIds testID;

		ResultData[] resultData;

		private ResultsData(GoogleFu.Tests.rowIds testID, int resultCount)
		{

			resultData = new ResultData[resultCount];

			for(int i = 0; i < resultCount; i++)
			{
				// Keys end in _RESULT_1 through _RESULT_ plus resultCount, after the test id's
				// enum name.
				resultData[i] = ResultData.FromID(testID.ToString()+"_RESULT_"+(i+1));
			}
		}

		public static ResultsData FromTestID(GoogleFu.Tests.rowIds testID, int resultCount)
		{
			return new ResultsData(testID, resultCount);
		}

		public ResultData GetResultForScore(int score)
		{
			for(int i = 0; i < resultData.Length; i++)
			{
				// Bounds are inclusive and the first match wins: a score of 15 matches a 10 to 15
				// range before a later 15 to 20 one.
				if(score >= resultData[i].MinScore && score <= resultData[i].MaxScore)
				{
					return resultData[i];
				}
			}

			// If no range matches, the first result is returned.
			return resultData[0];
		}

		public ResultData this[int i]
		{
			get
			{
				return resultData[i];
			}
		}

		public int Count
		{
			get
			{
				return resultData.Length;
			}
		}



		public class ResultData
		{
			public string ResultID
			{
				get;
				private set;
			}

			GoogleFu.ResultsRow dataRow;

			GoogleFu.ResultsRow DataRow
			{
				get
				{
					if(dataRow == null)
						dataRow = GoogleFu.Results.Instance.GetRow(ResultID);
					return dataRow;
				}
			}	

			public string Title
			{
				get
				{
					return DataRow._title;
				}
			}

			public string Description
			{
				get
				{
					return DataRow._description;
				}
			}

			public int MinScore
			{
				get
				{
					return DataRow._minscore;
				}
			}

			public int MaxScore
			{
				get
				{
					return DataRow._maxscore;
				}
			}

			public string Game
			{
				get
				{
					return DataRow._game;
				}
			}

			public string Code
			{
				get
				{
					return DataRow._code;
				}
			}


			private ResultData(string resultID)
			{
				this.ResultID = resultID;
			}

			public static ResultData FromID(string resultID)
			{
				return new ResultData(resultID);
			}
		}
	}
}
