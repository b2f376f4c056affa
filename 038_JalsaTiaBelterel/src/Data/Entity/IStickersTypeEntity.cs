using CAFU.Generics.Data.Entity;
using JalsaTia.Belterel.Application.Enumerate;

namespace JalsaTia.Belterel.Data.Entity
{
    /// <summary>
    /// ステッカータイプのEntityのInterface
    /// </summary>
    public interface IStickersTypeEntity : IGenericEntity
    {
        /// <summary>
        /// 大中小のステッカー
        /// </summary>
        StickersType StickersType { get; }
    }
}
