/*
 * Declares the avatar presenter for the make-up step. It exposes the cosmetics-drag and
 * sticker-type use cases, takes sticker models through add and remove calls, tells whether the
 * pointer is inside the avatar and where the cosmetic is, and offers two make-up streams.
 */
using System;
using UnityEngine;
using JalsaTia.Belterel.Domain.Model;
using JalsaTia.Belterel.Domain.UseCase;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;
using JalsaTia.Belterel.Application.Enumerate;

namespace JalsaTia.Belterel.Presentation.Presenter.Component
{
    public interface IAvatarMakePresenter : IAvatarPresenter
    {
        IDragCosmeticsUseCase DragCosmeticsUseCase { get; }
        IStickersTypeUseCase StickersTypeUseCase { get; }

        void AddStickerModelList(IStickerModel model);
        void RemoveStickerModelList(IStickerModel model);
        bool GetIsInsideAvatar();
        Vector3 GetCurrentCosmeticsPosition();

        IObservable<IMakeBoxModel> OnMakeUpAsObservable();
        /// <summary>
        /// This overload takes a MakeType and a makeSub flag, and it emits sprites rather than
        /// make-box models.
        /// </summary>
        IObservable<Sprite> OnMakeUpAsObservable(MakeType makeType, bool makeSub);
    }
}
