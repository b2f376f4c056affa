using JalsaTia.Common.Avatar.Domain.Model;

namespace JalsaTia.Common.Avatar.Domain.Filter.Generator
{
    /// <summary>
    /// フィルター生成
    /// </summary>
    public interface IFilterGenerator
    {
        /// <summary>
        /// アバターパーツプールからフィルターを生成する
        /// </summary>
        /// <param name="pool"></param>
        /// <returns></returns>
        IFilter Generate(AvatarPartsPoolModel pool);
    }
}
