using System;
using CAFU.Core.Domain.UseCase;
using JalsaTia.Belterel.Application.Enumerate;
using UniRx;

namespace JalsaTia.Belterel.Domain.UseCase
{
    /// <summary>
    /// DragApplyBaseMakeSceneで化粧を操作するクラス
    /// </summary>
    public interface IDragApplyBaseMakeUseCase : IUseCase
    {
        /// <summary>
        /// 目の内側処理
        /// </summary>
        /// <param name="directionType">方向の種類</param>
        void InsideEyes(DirectionType directionType);

        /// <summary>
        /// 目の外側処理
        /// </summary>
        /// <param name="directionType">方向の種類</param>
        void OutsideEyes(DirectionType directionType);
        
        /// <summary>
        /// ドラッグが開始した時に呼ばれるメソッド
        /// </summary>
        void OnBeginDrag();
        
        /// <summary>
        /// ドラッグが終了した時に呼ばれるメソッド
        /// </summary>
        /// <param name="initializeInsideEyes">目の内側の初期化のフラグ</param>
        void OnEndDrag(bool initializeInsideEyes);

        /// <summary>
        /// 目の内側の切り替えフラグの取得
        /// </summary>
        /// <returns>true or false</returns>
        bool GetIsInsideEyes();

        /// <summary>
        /// ドラッグ開始の監視を取得
        /// </summary>
        /// <returns>ドラッグ開始の監視</returns>
        IObservable<Unit> OnBeginDragAsObservable();
        
        /// <summary>
        /// ドラッグ終了の監視を取得
        /// </summary>
        /// <returns>ドラッグ終了の監視</returns>
        IObservable<Unit> OnEndDragAsObservable();
    }
}
