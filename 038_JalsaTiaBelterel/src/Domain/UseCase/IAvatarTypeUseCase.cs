using CAFU.Core.Domain.UseCase;
using JalsaTia.Belterel.Application.Enumerate;

namespace JalsaTia.Belterel.Domain.UseCase
{
    /// <summary>
    /// Avatarのタイプを操作するクラス
    /// </summary>
    public interface IAvatarTypeUseCase : ISingletonUseCase
    {
        /// <summary>
        /// 現在選択されているアバターのタイププロパティ
        /// </summary>
        AvatarType CurrentAvatarType { get; }
        
        /// <summary>
        /// Avatarのタイプを変更
        /// </summary>
        /// <param name="avatarType">Casual, Japanism, Princess, Rabbit, Squirre, Clown</param>
        void SelectAvatarType(AvatarType avatarType);
    }
}
