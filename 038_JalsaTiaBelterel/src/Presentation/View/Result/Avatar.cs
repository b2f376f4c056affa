/*
 * Passes the texture of this object's RawImage to the presenter each time the presenter reports
 * that the avatar bone has been fixed. It reacts to every such event, not only the first one.
 */
using UnityEngine;
using UniRx;
using JalsaTia.Belterel.Presentation.Presenter;
using JalsaTia.Belterel.Presentation.Presenter.Component;
using CAFU.Core.Presentation.View;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace JalsaTia.Belterel.Presentation.View.Result
{
    public class Avatar : UIBehaviour, IView
    {
        protected override void Start()
        {
            base.Start();

            StartObservingOnFixedAvatarBone();
        }

        private void StartObservingOnFixedAvatarBone()
        {
            this.GetPresenter().OnFixAvatarBoneAsObservable()
                .Subscribe(_ => OnFixedAvatarBone())
                .AddTo(this);
        }

        private void OnFixedAvatarBone()
        {
            this.GetPresenter().AddAvatarRenderTexture(GetComponent<RawImage>().texture);
        }
    }
}
