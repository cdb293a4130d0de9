/*
 * Declares the data operations for articles, their categories and their tags: queryable sources
 * for reading, and save, create and delete methods for writing.
 */
using System.Collections.Generic;
using System.Linq;
using DomainModel.Entities;

namespace DomainModel.Abstract
{
    public interface IArticlesRepository
    {
        IQueryable<Article> Articles { get; }
        void Save(Article article, bool attach);
        void Delete(int id);

        IQueryable<ArticleCategory> Categories { get; }
        void SaveCategory(ArticleCategory articleCategory);
        void DeleteCategory(int id);

        void CreateTag(ArticleTag articleTag);
        void CreateTag(IEnumerable<ArticleTag> articleTags);
        void DeleteTag(int id);
        /// <summary>
        /// Takes an article id, unlike DeleteTag, which takes the id of a single tag.
        /// </summary>
        void DeleteTags(int articleId);
    }
}
