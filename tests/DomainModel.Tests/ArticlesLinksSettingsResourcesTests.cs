/*
 * Runs the article, link, setting and resource repositories against a database from
 * TestDatabase.Create. That call runs again for each test, because xUnit makes a new class
 * instance per test. Edits go through a second repository carrying the Id and RowVersion of the
 * first save, as a posted-back form would. Reads go through new repositories so that they see the
 * database rather than entities cached in a context.
 */
using System;
using System.Linq;
using DomainModel.Concrete;
using DomainModel.Entities;
using Xunit;

namespace DomainModel.Tests
{
    public class ArticlesLinksSettingsResourcesTests
    {
        private readonly string _db = TestDatabase.Create("ArticlesLinksSettingsResources");

        [Fact]
        public void ArticlesAreSavedWithCategoryAndTagsThenDeletedWithTheirTags()
        {
            var articles = new SqlArticlesRepository(_db);
            // A category with no Name is refused with InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => articles.SaveCategory(new ArticleCategory()));
            var category = new ArticleCategory { Name = "通知", State = ArticleCategoryState.Normal };
            articles.SaveCategory(category);
            // SaveCategory always attaches, so the edit needs a repository whose context does not
            // already track the category. This update also changes the stored row version.
            new SqlArticlesRepository(_db).SaveCategory(new ArticleCategory { Id = category.Id, Name = "通知公告", RowVersion = category.RowVersion });

            // First a missing Title, then a CategoryId left at 0: both are refused.
            Assert.Throws<InvalidOperationException>(() => articles.Save(new Article { Body = "正文", CategoryId = category.Id }, false));
            Assert.Throws<InvalidOperationException>(() => articles.Save(new Article { Title = "标题", Body = "正文" }, false));
            var article = new Article { Title = "放假通知", Body = "国庆放假", CategoryId = category.Id, PostTime = DateTime.Now };
            var other = new Article { Title = "会议通知", Body = "周一开会", CategoryId = category.Id };
            articles.Save(article, false);
            articles.Save(other, false);
            // attach is true because this new repository's context has never seen the article.
            new SqlArticlesRepository(_db).Save(new Article { Id = article.Id, Title = "国庆放假通知", Body = "十月一日起", CategoryId = category.Id, RowVersion = article.RowVersion }, true);

            articles.CreateTag(new ArticleTag { ArticleId = article.Id, Name = "放假" });
            articles.CreateTag(new[] { new ArticleTag { ArticleId = article.Id, Name = "国庆" }, new ArticleTag { ArticleId = other.Id, Name = "会议" } });
            // articles still holds the article with its old title, so reading through it could
            // return the cached values.
            var read = new SqlArticlesRepository(_db).Articles.Single(a => a.Id == article.Id);
            Assert.Equal("国庆放假通知", read.Title);
            Assert.Equal("通知公告", read.Category.Name);
            Assert.Equal(new[] { "国庆", "放假" }, read.Tags.Select(t => t.Name).OrderBy(n => n));

            articles.DeleteTag(read.Tags.First(t => t.Name == "放假").Id);
            Assert.Equal("国庆", new SqlArticlesRepository(_db).Articles.Single(a => a.Id == article.Id).Tags.Single().Name);
            // Delete removes the article's one remaining tag first. The other article and its 会议
            // tag are left, as the next asserts check.
            new SqlArticlesRepository(_db).Delete(article.Id);
            var after = new SqlArticlesRepository(_db);
            Assert.Equal("会议通知", after.Articles.Single().Title);
            Assert.Equal("会议", after.Articles.Single().Tags.Single().Name);
            after.DeleteTags(other.Id);
            Assert.Empty(new SqlArticlesRepository(_db).Articles.Single().Tags);

            // articles still tracks the category with the RowVersion from its insert, and its
            // query hands back that cached instance. The delete's version check therefore misses
            // the row that another repository edited, and it throws ChangeConflictException. A
            // fresh repository reads the current version, and its delete succeeds.
            Assert.Throws<System.Data.Linq.ChangeConflictException>(() => articles.DeleteCategory(category.Id));
            new SqlArticlesRepository(_db).DeleteCategory(category.Id);
            Assert.Empty(new SqlArticlesRepository(_db).Categories);
        }

        [Fact]
        public void LinksAreSavedEditedAndDeleted()
        {
            var links = new SqlLinksRepository(_db);
            Assert.Throws<InvalidOperationException>(() => links.Save(new Link { Title = "公安部", Url = "http://", Position = LinkPosition.Top }));
            Assert.Throws<InvalidOperationException>(() => links.Save(new Link { Title = "公安部", Url = "http://www.mps.gov.cn" }));
            var link = new Link { Title = "公安部", Url = "http://www.mps.gov.cn", Position = LinkPosition.Top, TopOrder = 1 };
            links.Save(link);
            // The edit renames the link and moves it from Top to Bottom, through a repository that
            // has never tracked the link.
            new SqlLinksRepository(_db).Save(new Link { Id = link.Id, Title = "公安部网站", Url = link.Url, Position = LinkPosition.Bottom, RowVersion = link.RowVersion });
            var read = new SqlLinksRepository(_db).Links.Single();
            Assert.Equal("公安部网站", read.Title);
            Assert.Equal(LinkPosition.Bottom, read.Position);

            new SqlLinksRepository(_db).Delete(link.Id);
            Assert.Empty(new SqlLinksRepository(_db).Links);
        }

        [Fact]
        public void SettingsAreReadInsertedAndUpdatedByName()
        {
            var settings = new SqlConfigurationsRepository(_db);
            // An unknown name reads as null. Setting a name inserts it the first time and updates
            // it afterwards, so the three assignments leave two rows.
            Assert.Null(settings["SiteName"]);
            settings["SiteName"] = "内网";
            settings["Notice"] = "欢迎";
            settings["SiteName"] = "警务内网";
            var read = new SqlConfigurationsRepository(_db);
            Assert.Equal("警务内网", read["SiteName"]);
            Assert.Equal("欢迎", read["Notice"]);
            Assert.Equal(2, read.Configurations.Count());
        }

        [Fact]
        public void ResourcesAreUploadedDownloadedAndDeleted()
        {
            var resources = new SqlResourcesRepository(_db);
            Assert.Throws<InvalidOperationException>(() => resources.Upload(new Resource { Data = new byte[] { 1 } }));
            // The cast to byte wraps, so the 20000 bytes repeat 0 to 255. The assert then compares
            // the whole array after the round trip.
            var data = Enumerable.Range(0, 20000).Select(i => (byte)i).ToArray();
            var resource = new Resource { Name = "制度.doc", ContentType = "application/msword", Data = data };
            resources.Upload(resource);

            var read = new SqlResourcesRepository(_db).Download(resource.Id);
            Assert.Equal("application/msword", read.ContentType);
            Assert.Equal(data, read.Data);
            // Only one resource exists, so the next Id is missing and Download gives null rather
            // than throwing.
            Assert.Null(resources.Download(resource.Id + 1));

            resources.Delete(resource.Id);
            Assert.Empty(new SqlResourcesRepository(_db).Resources);
        }
    }
}
