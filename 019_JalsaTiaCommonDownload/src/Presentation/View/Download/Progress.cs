/*
 * Shows download progress by setting the serialized Image's fillAmount, which Unity clamps to 0
 * through 1, from the presenter's progress stream, unsubscribing when this object is destroyed.
 */
using System;
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Common.Download.Presentation.View.Download {
    public class Progress: MonoBehaviour, IView {
        Image ProgressImage {
            get {return progressImage;}
        }

        [SerializeField] Image progressImage;

        void Start () {
            this.GetPresenter().OnChangeProgressAsObservable()
            .Subscribe(x => {
                ProgressImage.fillAmount = x;
            })
            .AddTo(this);
        }
    }
}
