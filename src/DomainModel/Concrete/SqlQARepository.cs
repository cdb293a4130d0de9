/*
 * Persists questions, question categories and answers through one LINQ to SQL DataContext that
 * backs all three tables. Each public method validates or looks up its entity, stages the change
 * and calls SubmitChanges before returning. Deleting a question first removes its answers. Marking
 * an answer as best demotes the previous best answer of the same question.
 */
using System.Linq;
using DomainModel.Abstract;
using System.Data.Linq;
using DomainModel.Entities;

namespace DomainModel.Concrete
{
	public class SqlQARepository : Repository, IQARepository
	{
		private Table<Question> _questions;
		private Table<QuestionCategory> _categories;
		private Table<Answer> _answers;
		public SqlQARepository(string connectionString)
		{
			// One shared context means changes staged on any table are submitted together by the
			// next SubmitChanges.
			var db = new DataContext(connectionString);
			_questions = db.GetTable<Question>();
			_categories = db.GetTable<QuestionCategory>();
			_answers = db.GetTable<Answer>();
		}

		#region IQARepository Members

		public IQueryable<Question> Questions
		{
			get { return _questions; }
		}

		public void PostQuestion(Question question,bool attach)
		{
			EnsureValid(question, "Title", "Body");
			if (question.Id == 0)
			{
				_questions.InsertOnSubmit(question);
			}
			else
			{
				if (attach)
				{
					_questions.Attach(question);
				}
				// Refresh with KeepCurrentValues reloads the database values as originals but
				// keeps the in-memory ones, so they are written as an update on submit.
				_questions.Context.Refresh(RefreshMode.KeepCurrentValues, question);
			}
			_questions.Context.SubmitChanges();
		}

		public void ChangeQuestionState(int id, QuestionState state)
		{
			// An unknown id gives null here, and the assignment below then throws.
			var q = _questions.Where(q1 => q1.Id == id).FirstOrDefault();
			q.State = state;
			_questions.Context.Refresh(RefreshMode.KeepCurrentValues, q);
			_questions.Context.SubmitChanges();
		}
		public void ChangeQuestionFAQ(int id, bool isFAQ)
		{
			var q = _questions.Where(q1 => q1.Id == id).FirstOrDefault();
			q.IsFAQ = isFAQ;
			_questions.Context.Refresh(RefreshMode.KeepCurrentValues, q);
			_questions.Context.SubmitChanges();
		}

		public void ChangeQuestionAllowPublish(int id, bool allowPublish)
		{
			var q = _questions.Where(q1 => q1.Id == id).FirstOrDefault();
			q.AllowPublish = allowPublish;
			_questions.Context.Refresh(RefreshMode.KeepCurrentValues, q);
			_questions.Context.SubmitChanges();
		}

		public void DeleteQuestion(int id)
		{
			var q = _questions.Where(q1 => q1.Id == id).FirstOrDefault();
			// The answers are deleted and committed in their own SubmitChanges before the question
			// delete is staged. Those answer deletes stay committed even if the later submit
			// fails.
			DeleteAnswers(q.Id);
			_questions.DeleteOnSubmit(q);
			_questions.Context.SubmitChanges();
		}

		public IQueryable<QuestionCategory> QuestionCategories
		{
			get { return _categories; }
		}

		public void SaveQuestionCategory(QuestionCategory category, bool attach)
		{
			EnsureValid(category, "Name");
			if (category.Id == 0)
				_categories.InsertOnSubmit(category);
			else
			{
				if (attach)
				{
					_categories.Attach(category);
				}
				_categories.Context.Refresh(RefreshMode.KeepCurrentValues, category);
			}
			_categories.Context.SubmitChanges();
		}

		public void DeleteQuestionCategory(int id)
		{
			var cate = _categories.Where(c => c.Id == id).FirstOrDefault();
			_categories.DeleteOnSubmit(cate);
			_categories.Context.SubmitChanges();
		}

		public IQueryable<Answer> Answers
		{
			get { return _answers; }
		}

		/// <summary>
		/// No Id check here, so every call inserts a new answer.
		/// </summary>
		public void PostAnswer(Answer answer)
		{
			EnsureValid(answer, "Body");
			_answers.InsertOnSubmit(answer);
			_answers.Context.SubmitChanges();
		}

		public void ChangeAnswerState(int id, AnswerState state)
		{
			var answer = _answers.Where(a => a.Id == id).FirstOrDefault();
			// Keeps at most one best answer per question. For example, if answer 5 of question 2
			// is best and answer 8 is promoted, answer 5 returns to Normal, and both changes go
			// out in the single SubmitChanges below.
			if (state == AnswerState.BestAnswer)
			{
				var oldAnswer = _answers.Where(a => a.QuestionId == answer.QuestionId && a.State == AnswerState.BestAnswer).FirstOrDefault();
				if (oldAnswer != null)
				{
					oldAnswer.State = AnswerState.Normal;
					_answers.Context.Refresh(RefreshMode.KeepCurrentValues, oldAnswer);
				}

			}
			answer.State = state;
			_answers.Context.Refresh(RefreshMode.KeepCurrentValues, answer);
			_answers.Context.SubmitChanges();

		}

		public void DeleteAnswer(int id)
		{
			var answer = _answers.Where(a => a.Id == id).FirstOrDefault();
			_answers.DeleteOnSubmit(answer);
			_answers.Context.SubmitChanges();
		}

		public void DeleteAnswers(int questionId)
		{
			// The query selects every answer of the question, and an empty result deletes nothing.
			var ans = _answers.Where(a => a.QuestionId == questionId);
			_answers.DeleteAllOnSubmit(ans);
			_answers.Context.SubmitChanges();
		}
		#endregion
	}
}
