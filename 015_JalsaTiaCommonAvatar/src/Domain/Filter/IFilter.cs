using JalsaTia.Common.Avatar.Domain.Model;

namespace JalsaTia.Common.Avatar.Domain.Filter
{
    /// <summary>
    /// フィルター
    /// </summary>
    public interface IFilter
    {
        /// <summary>
        /// フィルタリングする
        /// </summary>
        /// <param name="parts"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        bool Filter(IAvatarPartsModel parts, IAvatarInfoModel info);
    }
}
