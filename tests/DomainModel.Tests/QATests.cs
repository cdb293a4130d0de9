/*
 * Exercises the question-and-answer repository against a freshly created database file: categories
 * are saved, renamed and deleted, and questions are posted, flagged, answered and deleted. Writes
 * go through one repository instance while most reads use a new instance on the same connection
 * string, so assertions check what was stored rather than objects held in memory. Ids filled in by
 * each post call link the answers to their questions.
 */
using System;
using System.Linq;
using DomainModel.Concrete;
using DomainModel.Entities;
using Xunit;

namespace DomainModel.Tests
{
    public class QATests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test starts from a recreated
        /// file.
        /// </summary>
        private readonly string _db = TestDatabase.Create("QA");

        [Fact]
        public void CategoriesAreSavedAndDeleted()
        {
            var qa = new SqlQARepository(_db);
            var category = new QuestionCategory { Name = "人事" };
            qa.SaveQuestionCategory(category, false);
            // Passing true with the saved Id and RowVersion makes this call replace the stored
            // name instead of adding a second row, which the Single check below depends on.
            new SqlQARepository(_db).SaveQuestionCategory(new QuestionCategory { Id = category.Id, Name = "人事工资", RowVersion = category.RowVersion }, true);
            Assert.Equal("人事工资", new SqlQARepository(_db).QuestionCategories.Single().Name);
            Assert.Throws<InvalidOperationException>(() => qa.SaveQuestionCategory(new QuestionCategory(), false));

            new SqlQARepository(_db).DeleteQuestionCategory(category.Id);
            Assert.Empty(new SqlQARepository(_db).QuestionCategories);
        }

        [Fact]
        public void QuestionIsPostedChangedAnsweredAndDeletedWithItsAnswers()
        {
            var qa = new SqlQARepository(_db);
            Assert.Throws<InvalidOperationException>(() => qa.PostQuestion(new Question { Body = "正文" }, false));
            Assert.Throws<InvalidOperationException>(() => qa.PostQuestion(new Question { Title = "标题" }, false));
            // The indexer reports a category message even with title and body set, yet other is
            // posted below without a category; only a missing title or body is refused here.
            Assert.Equal("请选择分类", new Question { Title = "标题", Body = "正文" }["CategoryId"]);
            var question = new Question { Title = "如何请假", Body = "请问流程", PostTime = DateTime.Now, State = QuestionState.Normal };
            qa.PostQuestion(question, false);
            var other = new Question { Title = "另一个", Body = "问题" };
            qa.PostQuestion(other, false);

            qa.ChangeQuestionState(question.Id, QuestionState.Closed);
            qa.ChangeQuestionFAQ(question.Id, true);
            qa.ChangeQuestionAllowPublish(question.Id, true);
            var read = new SqlQARepository(_db).Questions.Single(q => q.Id == question.Id);
            Assert.Equal(QuestionState.Closed, read.State);
            Assert.True(read.IsFAQ);
            Assert.True(read.AllowPublish);

            Assert.Throws<InvalidOperationException>(() => qa.PostAnswer(new Answer { QuestionId = question.Id }));
            var first = new Answer { QuestionId = question.Id, Body = "填表", State = AnswerState.Normal };
            var second = new Answer { QuestionId = question.Id, Body = "找科长", State = AnswerState.Normal };
            var elsewhere = new Answer { QuestionId = other.Id, Body = "另答", State = AnswerState.BestAnswer };
            qa.PostAnswer(first);
            qa.PostAnswer(second);
            qa.PostAnswer(elsewhere);

            // Marking second as best demotes first to Normal, while the best answer on the other
            // question is untouched, so the demotion stays within one question.
            qa.ChangeAnswerState(first.Id, AnswerState.BestAnswer);
            qa.ChangeAnswerState(second.Id, AnswerState.BestAnswer);
            var answers = new SqlQARepository(_db).Answers.ToDictionary(a => a.Id, a => a.State);
            Assert.Equal(AnswerState.Normal, answers[first.Id]);
            Assert.Equal(AnswerState.BestAnswer, answers[second.Id]);
            Assert.Equal(AnswerState.BestAnswer, answers[elsewhere.Id]);

            // Deleting a question also removes its answers, leaving only other and elsewhere.
            qa.DeleteQuestion(question.Id);
            var after = new SqlQARepository(_db);
            Assert.Equal(other.Id, after.Questions.Single().Id);
            Assert.Equal(elsewhere.Id, after.Answers.Single().Id);
        }
    }
}
