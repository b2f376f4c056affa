/*
 * Extension methods that expose a result presenter's avatar data and drag streams. Makeup sprites,
 * sticker models and the bone-fixing stream come straight from AvatarUseCase, while the eye-drag
 * begin and drag subjects are handed out only as observables.
 */
using System;
using System.Collections.Generic;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Domain.Model;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Belterel.Presentation.Presenter.Component
{
    public static class IAvatarResultPresenterExtension
    {
        public static Sprite GetAvatarMakeUpImage(this IAvatarResultPresenter presenter, MakeType makeType, bool sub)
        {
            // The sub flag is passed unchanged to the use case along with the MakeType; which
            // sprite comes back is decided there.
            return presenter.AvatarUseCase.GetMakeUpImage(makeType, sub);
        }

        /// <summary>
        /// IStickerModel取得
        /// </summary>
        public static List<IStickerModel> GetStickerModelList(this IAvatarResultPresenter presenter)
        {
            return presenter.AvatarUseCase.GetStickerModelList();
        }
        #region 目のベースメイクのドラッグの開始
        /// <summary>
        /// Changed to the external interface from onEffectsBeginDragSubject to AsObservable for encapsulation.
        /// </summary>
        public static IObservable<PointerEventData> OnBeginDragMovableEyesAsObservable(this IAvatarResultPresenter presenter)
        {
            // AsObservable hides the subject's OnNext side, so subscribers can listen to
            // begin-drag events but cannot push events of their own.
            return presenter.OnBeginDragEffectsSubject.AsObservable();
        }

        /// <summary>
        /// Changed to the external interface from onDragEffectsSubject to AsObservable for encapsulation.
        /// </summary>
        public static IObservable<PointerEventData> OnDragMovableEyesAsObservable(this IAvatarResultPresenter presenter)
        {
            // Applies the same read-only wrapping to the ongoing drag events from
            // OnDragEffectsSubject.
            return presenter.OnDragEffectsSubject.AsObservable();
        }
        #endregion 目のベースメイクのドラッグの開始
        #region IAvatarUseCase
        /// <summary>
        /// アバター固定処理
        /// </summary>
        public static IObservable<Unit> OnFixAvatarBoneAsObservable(this IAvatarResultPresenter presenter)

        {
            // Returns the use case's stream unchanged, adding no filtering or scheduling.
            return presenter.AvatarUseCase.OnFixAvatarBoneAsObservable();
        }
        #endregion IAvatarUseCase
    }

}
