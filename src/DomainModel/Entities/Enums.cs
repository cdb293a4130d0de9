/*
 * Enumerations used by the domain entities for states, search type, link placement and examination
 * item categories.
 */
namespace DomainModel.Entities {
    // 用户状态
    public enum UserState {Normal, Closed }

    // 问题状态
    public enum QuestionState { Normal, Closed }

    // 答案状态
    public enum AnswerState {Normal, BestAnswer }

    // 文章分类状态
    public enum ArticleCategoryState {Normal, Closed, Special }

    // 搜索类型
    public enum SearchType { Article, QA}

    // 相关链接位置
    public enum LinkPosition { Top, Bottom, TopAndBottom }

    /// <summary>
    /// Values are distinct powers of two, so they can be OR-combined: Male | SectionLevel gives 5.
    /// </summary>
    public enum PhysicalExaminationItemCategory {
        Male = 1,
        Female = 2,
        SectionLevel = 4,
        DepartmentLevel = 8,
        Class2 = 16,
        Class1 = 32
    };
}
