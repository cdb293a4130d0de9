/*
 * Question-and-answer storage contract covering three entity sets: questions, their categories and
 * answers. Each set is exposed as a query plus targeted updates keyed by integer id.
 */
using DomainModel.Entities;
using System.Linq;

namespace DomainModel.Abstract {
    public interface IQARepository {
        IQueryable<Question> Questions { get; }
        void PostQuestion(Question question, bool attach);
        /// <summary>
        /// State, FAQ and publish changes take an id and a new value instead of a whole entity.
        /// </summary>
        void ChangeQuestionState(int id, QuestionState state);
        void ChangeQuestionFAQ(int id, bool isFAQ);
        void ChangeQuestionAllowPublish(int id, bool allowPublish);
        void DeleteQuestion(int id);

        IQueryable<QuestionCategory> QuestionCategories { get; }
        void SaveQuestionCategory(QuestionCategory category, bool attach);
        void DeleteQuestionCategory(int id);

        IQueryable<Answer> Answers { get; }
        void PostAnswer(Answer answer);
        void ChangeAnswerState(int id, AnswerState state);
        void DeleteAnswer(int id);
        /// <summary>
        /// Takes a question id, so it removes answers per question rather than one answer.
        /// </summary>
        void DeleteAnswers(int questionId);
    }
}
