/*
 * Pairs action methods with output streams. Loading calls sit beside block-list and pickup-app
 * streams, and Move and the scroll calls sit beside snap-position and index-change streams.
 */
namespace JalsaTia.Top.Domain.UseCase
{
    using System;

    using UniRx;

    using UnityEngine;

    using JalsaTia.Top.Domain.Model;
    using JalsaTia.Top.Application.Enumerate;

    using CAFU.Core.Domain.UseCase;

    /// <summary>
    /// アプリのロード、遷移を行うUseCase
    /// </summary>
    public interface IZennoVikAppUseCase : IUseCase
    {
        IObservable<IZennoVikAppIconBlockListModel> OnLoadBlockListAsObservable { get; }

        IObservable<IAppModel> OnLoadPickupAsObservable { get; }

        IObservable<Vector2> OnSnapPositionAsObservable { get; }

        IObservable<int> OnChangeIndex { get; }

        /// <summary>
        /// This is the synchronous counterpart to OnChangeIndex, for reading the index without
        /// subscribing.
        /// </summary>
        int CurrentIndex { get; }

        /// <summary>
        /// Returns the block count as a plain int, separate from the block-list stream.
        /// </summary>
        int GetBlocksCount();

        void LoadZennoVikApps();

        void LoadPickupApp();

        void Move(ScrollDirection scrollDirection);

        /// <summary>
        /// BeginScroll and EndScroll both take a normalized Vector2 position and bracket a single
        /// scroll gesture.
        /// </summary>
        void BeginScroll(Vector2 currentNormalizedPosition);

        void EndScroll(Vector2 currentNormalizedPosition);
    }
}
