/*
 * Mirrors the presenter's avatar queue as child views. Each enqueued model becomes a new Avatar
 * child at once. Each dequeue removes the last child one second after the event arrives.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Domain.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.View.Handling
{
    /// <summary>
    /// データモデルの配列を元にパーツを生成するView.
    /// </summary>
    public class Avatars : UIBehaviour, IButtonView
    {
        private const int DELAY_MILLI_SECONDS = 1000;

        /// <summary>
        ///処理の開始.
        /// </summary>
        protected override void Start()
        {
            Debug.Log("Start Avatars");

            this.GetPresenter().OnEnqueueAvatarAsObservable()
                .Subscribe(PushAvatar)
                .AddTo(this);

            this.GetPresenter().OnDequeueAvatarAsObservable()
                .Delay(TimeSpan.FromMilliseconds(DELAY_MILLI_SECONDS))
                .Subscribe(ShiftAvatar)
                .AddTo(this);

            // Called after both subscriptions exist, so queue events raised from here on are
            // observed.
            this.GetPresenter().SetWaitLine();
        }

        /// <summary>
        /// 新しいAvatarを生成する.
        /// </summary>
        private void PushAvatar(IAvatarModel avatar)
        {
            this.AddChildView<Avatar, IAvatarModel>(transform, avatar.Prefab, avatar);
        }

        /// <summary>
        /// 最後の要素を消す.
        /// </summary>
        private void ShiftAvatar(IAvatarModel avatar)
        {
            Debug.Log("Shift");
            var children = new List<Transform>();
            foreach (Transform child in transform)
            {
                children.Add(child);
            }

            // Each Avatar moves itself to the first sibling on Start, so the last child is the
            // oldest started avatar; Last throws if there are no children.
            var lastChild = children.Last();
            // The model reference is cleared before the component and then the object are
            // destroyed.
            lastChild.GetComponent<Avatar>().AvatarModel = null;
            Destroy(lastChild.GetComponent<Avatar>());
            Destroy(lastChild.gameObject);
        }
    }
}
