using CAFU.Core.Domain.UseCase;
using JalsaTia.Common.Avatar.Domain.Model;

namespace JalsaTia.Common.Avatar.Domain.Usecase
{
    /// <summary>
    /// アバターパーツユースケース
    /// </summary>
    public interface IAvatarPartsUseCase : IUseCase
    {
        /// <summary>
        /// アバターパーツプール
        /// </summary>
        AvatarPartsPoolModel PartsPool { get; }

        /// <summary>
        /// パーツをロードする
        /// </summary>
        void Load();
    }
}
