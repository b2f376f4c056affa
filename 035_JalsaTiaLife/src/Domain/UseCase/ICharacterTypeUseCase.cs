/*
 * Singleton that keeps the selected character type, readable at any time through
 * CurrentCharacterType or followed as a stream; IAvatarPresenter exposes it to avatar views, so
 * readers that subscribe late can still get the current choice.
 */
using CAFU.Core.Domain.UseCase;
using CAFU.Core.Utility;
using JalsaTia.Life.Application.Enumerate;
using System;

namespace JalsaTia.Life.Domain.UseCase
{
    public interface ICharacterTypeUseCase :
        ISingletonUseCase
    {
        CharacterType CurrentCharacterType { get; }

        /// <summary>
        /// 引数に渡したキャラクタータイプを選択したことを保存し、その通知を送ります。
        /// </summary>
        void SelectCharacterType(CharacterType characterType);
        /// <summary>
        /// キャラクタータイプを選択した時に通知を受け取るObservableです。
        /// </summary>
        IObservable<CharacterType> OnSelectCharacterType();
    }
}
