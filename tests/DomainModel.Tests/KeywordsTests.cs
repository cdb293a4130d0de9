/*
 * Checks that adding a keyword again raises its count instead of adding a row, and that List picks
 * the top keywords of one search type.
 */
using System.Linq;
using DomainModel.Concrete;
using DomainModel.Entities;
using Xunit;

namespace DomainModel.Tests
{
    public class KeywordsTests
    {
        private readonly SqlKeywordsRepository _keywords = new SqlKeywordsRepository(TestDatabase.Create("Keywords"));

        [Fact]
        public void AddingAgainRaisesCountAndListTakesTheTopOfOneType()
        {
            _keywords.Add("体检", SearchType.Article);
            // Even with the trailing space this counts as 体检: the asserts expect Count 2 for it,
            // and three rows in all once 通知 is deleted.
            _keywords.Add("体检 ", SearchType.Article);
            _keywords.Add("体检", SearchType.Article);
            _keywords.Add("通知", SearchType.Article);
            _keywords.Add("请假", SearchType.Article);
            _keywords.Add("请假", SearchType.Article);
            _keywords.Add("工资", SearchType.QA);

            Assert.Equal(2, _keywords.Keywords.Single(k => k.Name == "体检").Count);
            Assert.Equal(new[] { "体检", "请假" }, _keywords.List(2, SearchType.Article).Select(k => k.Name));
            // Asking for five QA keywords returns the only one, and the Article keywords never
            // appear in it.
            Assert.Equal(new[] { "工资" }, _keywords.List(5, SearchType.QA).Select(k => k.Name));

            _keywords.Delete(_keywords.Keywords.Single(k => k.Name == "通知").Id);
            Assert.Equal(3, _keywords.Keywords.Count());
        }
    }
}
