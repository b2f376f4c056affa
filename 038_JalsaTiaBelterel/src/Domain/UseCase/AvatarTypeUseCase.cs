/*
 * Keeps the selected avatar type in a generic state model and lets callers read or change it. Only
 * the nested Factory creates that state model and then selects Japanism as the default. An
 * instance therefore has to come from the factory, because with the public constructor alone the
 * field stays null and both CurrentAvatarType and SelectAvatarType would throw.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Belterel.Application.Enumerate;
using CAFU.Generics.Domain.Model;
using UniRx;

namespace JalsaTia.Belterel.Domain.UseCase
{
    /// <summary>
    /// アバターのタイプ情報
    /// </summary>
    public class AvatarTypeUseCase : IAvatarTypeUseCase
    {
        #region モデル

        private GenericStateModel<AvatarType> AvatarType;

        #endregion

        public AvatarTypeUseCase()
        {
        }

        #region プロパティ

        public AvatarType CurrentAvatarType
        {
            get { return AvatarType.GetCurrent(); }
        }

        #endregion

        #region パブリックメソッド

        public void SelectAvatarType(AvatarType avatarType)
        {
            AvatarType.Change(avatarType);
        }

        #endregion

        private void Initialize()
        {
            AvatarType.Change(JalsaTia.Belterel.Application.Enumerate.AvatarType.Japanism);
        }

        public class Factory : DefaultUseCaseFactory<AvatarTypeUseCase>
        {
            protected override void Initialize(AvatarTypeUseCase instance)
            {
                base.Initialize(instance);

                // This has to come before instance.Initialize(), which calls Change on this field.
                instance.AvatarType = new GenericStateModel<AvatarType>();

                instance.Initialize();
            }
        }
    }
}
