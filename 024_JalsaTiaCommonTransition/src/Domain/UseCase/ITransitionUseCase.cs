using System;
using CAFU.Core.Domain.UseCase;
using UniRx;

namespace JalsaTia.Common.Transition.Domain.UseCase
{
    /// <summary>
    /// シーン遷移を管理するUseCase
    /// </summary>
    public interface ITransitionUseCase : ISingletonUseCase
    {
        /// <summary>
        /// シーン遷移
        /// </summary>
        void Transition(string sceneName);

        /// <summary>
        /// シーンの切り替えの準備が出来たことをUseCaseに通知
        /// </summary>
        void ReadyToToggleScene();

        /// <summary>
        /// 演出の削除の準備が出来たことをUseCaseに通知
        /// </summary>
        void ReadyToRemoveTransition();

        /// <summary>
        /// 表示できるようになった時に処理されるObservable
        /// </summary>
        IObservable<Unit> OnReadyToShowAsObservable();

        /// <summary>
        /// 非表示できるようになった時に処理されるObservable
        /// </summary>
        IObservable<Unit> OnReadyToHideAsObservable();

        /// <summary>
        /// ギミックアニメーションの再生
        /// </summary>
        void PlayGimmickAnimation();

        /// <summary>
        /// ギミックの再生の処理
        /// </summary>
        IObservable<Unit> OnPlayGimmickAnimationAsObservable();
    }
}

namespace JalsaTia.Common.Transition.Service { }
