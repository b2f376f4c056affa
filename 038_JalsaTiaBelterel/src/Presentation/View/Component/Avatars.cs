/*
 * When the component starts, it instantiates the avatar prefab supplied by the avatar presenter as
 * a child of this transform. It has no scene check, so it does this in every scene whose presenter
 * name is recognised.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using CAFU.Core.Presentation.View;
using CAFU.Core.Presentation.Presenter;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Presentation.Presenter.Component;

namespace JalsaTia.Belterel.Presentation.View.Component
{
    public class Avatars:
        AvatarBaseView
    {
        #region Properties

        private IAvatarPresenter Presenter { get; set; }

        #endregion

        protected override void Start () {
            base.Start();

            Initialize();
        }

        private void Initialize () {
            // The presenter serving this view must implement IAvatarPresenter. GetAvatarPrefab
            // decides which avatar is spawned.
            Presenter = this.GetPresenter<IAvatarPresenter>();

            // Parenting the instance to this transform places the avatar under this view's
            // hierarchy.
            Instantiate( Presenter.GetAvatarPrefab(), transform);
        }
    }
}
