/*
 * Reads and writes articles, their categories and their tags with LINQ to SQL, taking all three
 * tables from one DataContext per repository instance. Each write method queues its change and
 * calls SubmitChanges at once. Because the tables share the context, that call also sends any
 * other change pending in it. New entities are told apart by Id 0, while stored ones are attached
 * when needed and refreshed so that their current values are written.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using DomainModel.Abstract;
using DomainModel.Entities;

namespace DomainModel.Concrete
{
    public class SqlArticlesRepository : Repository, IArticlesRepository
    {
        private Table<Article> _articles;
        private Table<ArticleCategory> _categories;
        private Table<ArticleTag> _tags;

        public SqlArticlesRepository(string connectionString)
        {
            var db = new DataContext(connectionString);
            _articles = db.GetTable<Article>();
            _categories = db.GetTable<ArticleCategory>();
            _tags = db.GetTable<ArticleTag>();
        }

        #region IArticlesRepository Members

        public IQueryable<Article> Articles
        {
            get { return _articles; }
        }

        public void Save(Article article, bool attach)
        {
            EnsureValid(article, "Title", "Body", "CategoryId");
            if (article.Id == 0)
            {
                _articles.InsertOnSubmit(article);
            }
            else
            {
                // attach is true for an instance this context does not track, such as a copy
                // posted back with Id and RowVersion. Attaching one it already tracks fails with
                // DuplicateKeyException.
                if (attach)
                    _articles.Attach(article);
                // KeepCurrentValues loads the stored row as the original values but keeps the
                // instance's values, so SubmitChanges updates the changed columns and checks
                // RowVersion against the row.
                _articles.Context.Refresh(RefreshMode.KeepCurrentValues, article);
            }
            _articles.Context.SubmitChanges();
        }

        public void Delete(int id)
        {
            var article = _articles.Where(a => a.Id == id).FirstOrDefault();
            // Tags are deleted and submitted first, so no tag row is left pointing at the article
            // when the article is removed.
            DeleteTags(article.Id);
            _articles.DeleteOnSubmit(article);
            _articles.Context.SubmitChanges();
        }

        public IQueryable<ArticleCategory> Categories
        {
            get { return _categories; }
        }

        public void SaveCategory(ArticleCategory articleCategory)
        {
            EnsureValid(articleCategory, "Name");
            if (articleCategory.Id == 0)
                _categories.InsertOnSubmit(articleCategory);
            else
            {
                // Unlike Save, this always attaches, so the edited category must come from outside
                // this repository's context.
                _categories.Attach(articleCategory);
                _categories.Context.Refresh(RefreshMode.KeepCurrentValues, articleCategory);
            }
            _categories.Context.SubmitChanges();
        }

        public void DeleteCategory(int id)
        {
            var category = _categories.Where(c => c.Id == id).FirstOrDefault();
            _categories.DeleteOnSubmit(category);
            _categories.Context.SubmitChanges();
        }

        public void CreateTag(ArticleTag articleTag)
        {
            _tags.InsertOnSubmit(articleTag);
            _tags.Context.SubmitChanges();
        }

        public void CreateTag(IEnumerable<ArticleTag> articleTags)
        {
            _tags.InsertAllOnSubmit(articleTags);
            _tags.Context.SubmitChanges();
        }

        public void DeleteTag(int id)
        {
            var tag = _tags.Where(t => t.Id == id).FirstOrDefault();
            _tags.DeleteOnSubmit(tag);
            _tags.Context.SubmitChanges();
        }

        public void DeleteTags(int articleId)
        {
            // An article with no tags gives an empty query, and SubmitChanges then has nothing to
            // send.
            var tags = _tags.Where(t => t.ArticleId == articleId);
            _tags.DeleteAllOnSubmit(tags);
            _tags.Context.SubmitChanges();
        }
        #endregion
    }
}
