/*
 * Holds the index of the card to show in a generic state model that starts at -1, and exposes it
 * as a read-write Index property.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using CAFU.Generics.Domain.Model;

namespace JalsaTia.Life.Domain.UseCase
{
    /// <summary>
    /// ラパイチカードを表現するユースケースクラス。
    /// </summary>
    public class ShowLalapiCardUseCase : IShowLalapiCardUseCase
    {
        private IGenericStateModel<int> LalapiIndex { get; set; }

        public int Index
        {
            // LalapiIndex is created in Initialize, which the Factory calls, so Index must not be
            // used on an instance built any other way.
            get { return LalapiIndex.GetCurrent(); }
            set { LalapiIndex.Change(value, false); }

        }

        private void Initialize()
        {
            LalapiIndex = new GenericStateModel<int>(-1);
        }

        /// <summary>
        /// ラパイチカードを表現するユースケースクラスのファクトリークラス。
        /// </summary>
        public class Factory : DefaultUseCaseFactory<ShowLalapiCardUseCase>
        {
            protected override void Initialize(ShowLalapiCardUseCase instance)
            {
                base.Initialize(instance);

                instance.Initialize();
            }
        }
    }
}
