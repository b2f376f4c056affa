/*
 * Spawns the queue of result avatars. At Start it asks the presenter to build its wait line. Once
 * the presenter's hide finishes, it dequeues one avatar per AVATAR_INTERVAL until the number taken
 * reaches the wait line size. Each dequeued model arrives through OnDequeueAvatarAsObservable,
 * gets the male or female prefab by gender, and is added as a child Avatar view with that model.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Evreto.Domain;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using System.Collections.Generic;
using System;
using System.Linq;
using CAFU.Timeline.Presentation.Presenter;

namespace JalsaTia.Evreto.Presentation.View.Result
{
    public class Avatars : UIBehaviour, IButtonView
    {
        [SerializeField]
        private GameObject malePrefab;
        private GameObject MalePrefab => malePrefab;

        [SerializeField]
        private GameObject femalePrefab;
        private GameObject FemalePrefab => femalePrefab;

        protected override void Start()
        {
            // The wait line is set up before the subscriptions that read it.
            this.GetPresenter().SetWaitLine();
            this.GetPresenter().OnFinishHide()
                .Subscribe(_ => CreateAvatars())
                .AddTo(this);
            
            this.GetPresenter().OnDequeueAvatarAsObservable()
                .Subscribe(PushAvatar)
                .AddTo(this);
        }

        private void CreateAvatars()
        {
            // i counts dequeues, and the Where compares it with the current wait line size on each
            // tick. With a size of 3, ticks one to three dequeue and later ticks are filtered out,
            // though the interval runs until this object is destroyed.
            int i = 0;
            Observable
                .Interval(TimeSpan.FromSeconds(Constants.AVATAR_INTERVAL))
                .Where(_ => this.GetPresenter().GetWaitLineSize() > i)
                .Subscribe(_ =>
                {
                    this.GetPresenter().DequeueAvatar();
                    i++;
                })
                .AddTo(this);
        }

        private void PushAvatar(IAvatarModel avatar)
        {
            // Any gender other than Male falls back to the female prefab.
            if (avatar.Gender == Application.Enumerate.GenderType.Male)
            {
                avatar.Prefab = MalePrefab;
            }
            else
            {
                avatar.Prefab = FemalePrefab;
            }

            // The model's Prefab is set just before this call, which instantiates it under this
            // transform with the model.
            transform.AddChildView<Avatar, IAvatarModel>(avatar.Prefab, avatar);
        }

        private void ShiftAvatar(IAvatarModel avatar)
        {
            Debug.Log("Shift");
            List<Transform> transforms = new List<Transform>();
            foreach (Transform obj in transform)
            {
                transforms.Add(obj);
            }

            Transform first = transforms.First();
            first.GetComponent<Avatar>().AvatarModel = null;
            Destroy(first.GetComponent<Avatar>());
            Destroy(first.gameObject);
        }
    }
}
