/*
 * Covers examination items with parents, children and options, records with their details and
 * results, and imported results with their details. Rows are linked by Id: children carry
 * ParentId, options ItemId, and details and results RecordId and ItemId. Parents are therefore
 * saved first to get their Id. Details and results are deleted by record before the record itself.
 */
using System;
using System.Data.Linq;
using System.Linq;
using DomainModel.Concrete;
using DomainModel.Entities;
using Xunit;

namespace DomainModel.Tests
{
    public class PhysicalExaminationTests
    {
        private readonly string _db = TestDatabase.Create("PhysicalExamination");

        [Fact]
        public void ItemsWithChildrenAndOptionsAreSavedEditedAndDeleted()
        {
            var items = new SqlPhysicalExaminationItemsRepository(_db);
            // An empty item is refused with InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => items.Save(new PhysicalExaminationItem(), false));
            // Categories is an int holding flags: Male and Class1 are combined with | and cast,
            // and the filters below test a flag with &.
            var male = (int)(PhysicalExaminationItemCategory.Male | PhysicalExaminationItemCategory.Class1);
            var parent = new PhysicalExaminationItem { Name = "内科", Categories = male };
            items.Save(parent, false);
            items.Save(new PhysicalExaminationItem { Name = "心率", ParentId = parent.Id, Categories = male }, false);
            var child = new PhysicalExaminationItem { Name = "肝脏", ParentId = parent.Id, Categories = male };
            items.Save(child, false);
            // The options are added to the child that the items repository already tracks. The
            // next Save, with false and a stored Id, writes them, as the asserts confirm.
            child.Options.Add(new PhysicalExaminationItemOption { ItemId = child.Id, Name = "正常" });
            child.Options.Add(new PhysicalExaminationItemOption { ItemId = child.Id, Name = "肿大" });
            items.Save(child, false);

            var read = new SqlPhysicalExaminationItemsRepository(_db).Items.Single(i => i.Id == child.Id);
            Assert.Equal("内科", read.Parent.Name);
            // The parent has two children, 心率 and 肝脏, both saved with its Id.
            Assert.Equal(2, read.Parent.Children.Count);
            Assert.Equal(new[] { "正常", "肿大" }, read.Options.Select(o => o.Name).OrderBy(n => n));
            Assert.Equal(2, new SqlPhysicalExaminationItemOptionsRepository(_db).Options.Count(o => o.ItemId == child.Id));
            // Worked count: the three items saved here all carry the Male flag, but only the
            // parent has no ParentId, so the count is 1.
            Assert.Equal(1, new SqlPhysicalExaminationItemsRepository(_db).Items
                .Count(i => (i.Categories & (int)PhysicalExaminationItemCategory.Male) != 0 && i.ParentId == null));

            // attach is true because this new repository has never tracked the parent. Categories
            // is replaced by Female alone.
            new SqlPhysicalExaminationItemsRepository(_db).Save(new PhysicalExaminationItem
            {
                Id = parent.Id, Name = "内科检查", Categories = (int)PhysicalExaminationItemCategory.Female, RowVersion = parent.RowVersion
            }, true);
            var edited = new SqlPhysicalExaminationItemsRepository(_db).Items.Single(i => i.Id == parent.Id);
            Assert.Equal("内科检查", edited.Name);
            Assert.Equal((int)PhysicalExaminationItemCategory.Female, edited.Categories);

            new SqlPhysicalExaminationItemsRepository(_db).Delete(child.Id);
            // Deleting the child leaves the parent, now 内科检查, and 心率.
            Assert.Equal(new[] { "内科检查", "心率" }, new SqlPhysicalExaminationItemsRepository(_db).Items.Select(i => i.Name).OrderBy(n => n));
        }

        [Fact]
        public void RecordsWithDetailsAndResultsAreSavedAndDeletedByRecord()
        {
            var records = new SqlPhysicalExaminationRecordsRepository(_db);
            // A record without ExaminationDate is refused.
            Assert.Throws<InvalidOperationException>(() => records.Save(new PhysicalExaminationRecord { UserName = "zhang" }, false));
            var record = new PhysicalExaminationRecord { UserName = "zhang", ExaminationDate = new DateTime(2026, 5, 1) };
            var other = new PhysicalExaminationRecord { UserName = "li", ExaminationDate = new DateTime(2026, 5, 2) };
            records.Save(record, false);
            records.Save(other, false);
            var item = new PhysicalExaminationItem { Name = "血压" };
            new SqlPhysicalExaminationItemsRepository(_db).Save(item, false);

            var details = new SqlPhysicalExaminationDetailsRepository(_db);
            var results = new SqlPhysicalExaminationResultsRepository(_db);
            // A detail with no ItemValue and a result with an empty ItemValue are both refused.
            Assert.Throws<InvalidOperationException>(() => details.Save(new PhysicalExaminationDetail { RecordId = record.Id, ItemId = item.Id }, false));
            Assert.Throws<InvalidOperationException>(() => results.Save(new PhysicalExaminationResult { RecordId = record.Id, ItemId = item.Id, ItemValue = "" }, false));
            // One detail and one result per record, so each table holds two rows until the first
            // record's rows are removed.
            foreach (var r in new[] { record, other })
            {
                details.Save(new PhysicalExaminationDetail { RecordId = r.Id, ItemId = item.Id, ItemValue = "120/80" }, false);
                results.Save(new PhysicalExaminationResult { RecordId = r.Id, ItemId = item.Id, ItemValue = "120/80", ItemUnit = "mmHg" }, false);
            }

            var detail = new SqlPhysicalExaminationDetailsRepository(_db).Items.First(d => d.RecordId == record.Id);
            // A detail reaches its record and its item through associations.
            Assert.Equal(new DateTime(2026, 5, 1), detail.ExaminationRecord.ExaminationDate);
            Assert.Equal("血压", detail.ExaminationItem.Name);
            Assert.Equal("mmHg", new SqlPhysicalExaminationResultsRepository(_db).Items.First(d => d.RecordId == record.Id).ItemUnit);

            // DeleteByRecordId removes only that record's rows, leaving the other record's single
            // detail and result.
            details.DeleteByRecordId(record.Id);
            results.DeleteByRecordId(record.Id);
            Assert.Equal(other.Id, new SqlPhysicalExaminationDetailsRepository(_db).Items.Single().RecordId);
            Assert.Equal(other.Id, new SqlPhysicalExaminationResultsRepository(_db).Items.Single().RecordId);

            // The record is deleted only after its details and results are gone.
            new SqlPhysicalExaminationRecordsRepository(_db).Delete(record.Id);
            Assert.Equal("li", new SqlPhysicalExaminationRecordsRepository(_db).Records.Single().UserName);
        }

        [Fact]
        public void ImportedResultsAreReadWithTheirDetails()
        {
            // PeResult rows are inserted directly through a DataContext and only read back through
            // the repositories.
            var context = new DataContext(_db);
            var result = new PeResult { Year = 2025, Name = "张三", DateOfBirth = new DateTime(1980, 3, 4), Result = "基本正常" };
            result.Details.Add(new PeResultDetail { Result = result, Diagnosis = "脂肪肝", Proposals = "控制饮食" });
            result.Details.Add(new PeResultDetail { Result = result, Diagnosis = "血压偏高", Proposals = "复查" });
            // Inserting the result also inserts the two details added to its Details collection,
            // because LINQ to SQL inserts new entities reachable from one queued for insert.
            context.GetTable<PeResult>().InsertOnSubmit(result);
            context.SubmitChanges();

            var read = new SqlPeResultRepository(_db).Items.Single();
            Assert.Equal(new DateTime(1980, 3, 4), read.DateOfBirth);
            Assert.Equal(new[] { "脂肪肝", "血压偏高" }, read.Details.Select(d => d.Diagnosis).OrderBy(d => d));
            var detail = new SqlPeResultDetailRepository(_db).Items.Single(d => d.Diagnosis == "血压偏高");
            // Each detail leads back to its parent result.
            Assert.Equal("张三", detail.Result.Name);
        }
    }
}
