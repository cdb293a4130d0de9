/*
 * Contract for user profiles, looked up or deleted either by integer id or by username, plus a
 * score change.
 */
using System.Linq;
using DomainModel.Entities;

namespace DomainModel.Abstract {
    public interface IUserProfilesRepository {
        IQueryable<UserProfile> Profiles { get; }
        UserProfile GetProfile(string username);
        void Save(UserProfile profile);
        void Delete(int id);
        /// <summary>
        /// Overload deleting by username instead of id.
        /// </summary>
        void Delete(string username);
        void IncreaseScore(string username, int score);
    }
}
