/*
 * Singleton contract for an indexed, clearable list of wrap rounds with an IsWrappedAll query.
 */
using CAFU.Core.Domain.Model;
using CAFU.Core.Utility;

namespace JalsaTia.Galrodex.Domain.Model
{
	public interface IWrapRoundModelList : ISingletonModel, ISingleton
	{
        int Count { get; }

        IWrapRoundModel GetRoundModel(int index);
        void Add(IWrapRoundModel roundModel);
        void Clear();
        bool IsWrappedAll();
    }
}
