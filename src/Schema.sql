-- The database of DomainModel, in SQLite's dialect: one table for each [Table] entity, plus the tables of the
-- membership and role providers. SQL Server's rowversion is emulated: a random RowVersion on insert, and a
-- trigger that renews it on every update.

CREATE TABLE ArticleCategories (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, ParentId INTEGER, Name TEXT, State INTEGER, IsHot INTEGER, ImageUrl TEXT, ShowAtNavBar INTEGER, ShowAtSideBar INTEGER,
    NavBarOrder INTEGER, SideBarOrder INTEGER, HomeOrder INTEGER,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER ArticleCategories_RowVersion AFTER UPDATE ON ArticleCategories BEGIN UPDATE ArticleCategories SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE Articles (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, Title TEXT, Body TEXT, CategoryId INTEGER NOT NULL, SubjectImage TEXT, PostUserName TEXT, PostTime DATETIME,
    Clicks INTEGER, AllowPublish INTEGER, IsHighlight INTEGER, IsTopMost INTEGER,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER Articles_RowVersion AFTER UPDATE ON Articles BEGIN UPDATE Articles SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE ArticleTags (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, ArticleId INTEGER NOT NULL,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER ArticleTags_RowVersion AFTER UPDATE ON ArticleTags BEGIN UPDATE ArticleTags SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE Departments (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER Departments_RowVersion AFTER UPDATE ON Departments BEGIN UPDATE Departments SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE Positions (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER Positions_RowVersion AFTER UPDATE ON Positions BEGIN UPDATE Positions SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE Authorities (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, ArticleCategoryId INTEGER, DepartmentId INTEGER,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER Authorities_RowVersion AFTER UPDATE ON Authorities BEGIN UPDATE Authorities SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE UserAuthorities (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, UserName TEXT, AuthorityId INTEGER,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER UserAuthorities_RowVersion AFTER UPDATE ON UserAuthorities BEGIN UPDATE UserAuthorities SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE Keywords (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Count INTEGER, Type INTEGER,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER Keywords_RowVersion AFTER UPDATE ON Keywords BEGIN UPDATE Keywords SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE QuestionCategories (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER QuestionCategories_RowVersion AFTER UPDATE ON QuestionCategories BEGIN UPDATE QuestionCategories SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE Questions (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, Title TEXT, Body TEXT, CategoryId INTEGER, PostUserName TEXT, PostTime DATETIME, IsFAQ INTEGER, IsPublic INTEGER,
    AllowPublish INTEGER, State INTEGER,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER Questions_RowVersion AFTER UPDATE ON Questions BEGIN UPDATE Questions SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE Answers (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, QuestionId INTEGER, Body TEXT, PostUserName TEXT, PostTime DATETIME, State INTEGER,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER Answers_RowVersion AFTER UPDATE ON Answers BEGIN UPDATE Answers SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE Configurations (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Value TEXT,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER Configurations_RowVersion AFTER UPDATE ON Configurations BEGIN UPDATE Configurations SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE Links (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, Title TEXT, Url TEXT, ImageUrl TEXT, Position INTEGER, TopOrder INTEGER, BottomOrder INTEGER,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER Links_RowVersion AFTER UPDATE ON Links BEGIN UPDATE Links SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE Resources (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, ContentType TEXT, Data BLOB,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER Resources_RowVersion AFTER UPDATE ON Resources BEGIN UPDATE Resources SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE PhysicalExaminationItems (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, ParentId INTEGER, Name TEXT, Categories INTEGER, ValueType INTEGER, ValueFormat TEXT,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER PhysicalExaminationItems_RowVersion AFTER UPDATE ON PhysicalExaminationItems BEGIN UPDATE PhysicalExaminationItems SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE PhysicalExaminationItemOptions (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, ItemId INTEGER NOT NULL, Name TEXT,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER PhysicalExaminationItemOptions_RowVersion AFTER UPDATE ON PhysicalExaminationItemOptions BEGIN UPDATE PhysicalExaminationItemOptions SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE PhysicalExaminationRecords (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, UserName TEXT, ExaminationDate DATETIME,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER PhysicalExaminationRecords_RowVersion AFTER UPDATE ON PhysicalExaminationRecords BEGIN UPDATE PhysicalExaminationRecords SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE PhysicalExaminationDetails (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, RecordId INTEGER NOT NULL, ItemId INTEGER NOT NULL, ItemValue TEXT,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER PhysicalExaminationDetails_RowVersion AFTER UPDATE ON PhysicalExaminationDetails BEGIN UPDATE PhysicalExaminationDetails SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE PhysicalExaminationResults (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, RecordId INTEGER NOT NULL, ItemId INTEGER NOT NULL, ItemValue TEXT, ItemResult TEXT, ItemReference TEXT,
    ItemUnit TEXT, Doctor TEXT, Summary TEXT,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER PhysicalExaminationResults_RowVersion AFTER UPDATE ON PhysicalExaminationResults BEGIN UPDATE PhysicalExaminationResults SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE PeResults (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, Year INTEGER, Organization TEXT, Level TEXT, Name TEXT, Sex TEXT, Age INTEGER, DateOfBirth DATETIME, Height INTEGER,
    Weight INTEGER, BloodPressure TEXT, Result TEXT,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER PeResults_RowVersion AFTER UPDATE ON PeResults BEGIN UPDATE PeResults SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

CREATE TABLE PeResultDetails (
    Id INTEGER PRIMARY KEY AUTOINCREMENT, ResultId INTEGER NOT NULL, Diagnosis TEXT, Proposals TEXT,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER PeResultDetails_RowVersion AFTER UPDATE ON PeResultDetails BEGIN UPDATE PeResultDetails SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

-- UserName is the key; Id is generated apart from it.
CREATE TABLE UserProfiles (
    UserName TEXT PRIMARY KEY, Id INTEGER, Name TEXT, Sex INTEGER, DateOfBirth DATETIME, Tel TEXT, Score INTEGER, State INTEGER,
    DepartmentId INTEGER, PositionId INTEGER, PoliceId TEXT,
    RowVersion BLOB NOT NULL DEFAULT (randomblob(8)));
CREATE TRIGGER UserProfiles_Id AFTER INSERT ON UserProfiles BEGIN UPDATE UserProfiles SET Id = NEW.rowid WHERE rowid = NEW.rowid; END;
CREATE TRIGGER UserProfiles_RowVersion AFTER UPDATE ON UserProfiles BEGIN UPDATE UserProfiles SET RowVersion = randomblob(8) WHERE rowid = NEW.rowid; END;

-- Mono's System.Web.Security.SqliteMembershipProvider and SqliteRoleProvider.
CREATE TABLE Users (
    pId CHAR(36) PRIMARY KEY, Username VARCHAR(255) NOT NULL, ApplicationName VARCHAR(255) NOT NULL, Email VARCHAR(128),
    Comment VARCHAR(128), Password VARCHAR(255), PasswordQuestion VARCHAR(255), PasswordAnswer VARCHAR(255), IsApproved BOOLEAN,
    LastActivityDate DATETIME, LastLoginDate DATETIME, LastPasswordChangedDate DATETIME, CreationDate DATETIME, IsOnline BOOLEAN,
    IsLockedOut BOOLEAN, LastLockedOutDate DATETIME, FailedPasswordAttemptCount INTEGER, FailedPasswordAttemptWindowStart DATETIME,
    FailedPasswordAnswerAttemptCount INTEGER, FailedPasswordAnswerAttemptWindowStart DATETIME,
    UNIQUE (Username, ApplicationName));
CREATE TABLE Roles (
    Rolename VARCHAR(255) NOT NULL, ApplicationName VARCHAR(255) NOT NULL,
    PRIMARY KEY (Rolename, ApplicationName));
CREATE TABLE UsersInRoles (
    Username VARCHAR(255) NOT NULL, Rolename VARCHAR(255) NOT NULL, ApplicationName VARCHAR(255) NOT NULL,
    PRIMARY KEY (Username, Rolename, ApplicationName));
