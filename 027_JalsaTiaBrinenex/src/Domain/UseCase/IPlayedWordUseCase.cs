/*
 * Declares checks, additions and removals of played words by string key, matching the played word
 * data store's methods.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Brinenex.Data.DataStore;
namespace JalsaTia.Brinenex.Domain.UseCase
{
    public interface IPlayedWordUseCase : IUseCase
    {
        bool Exists(string key);

        void Add(string key);

        void Remove(string key);
    }
}
