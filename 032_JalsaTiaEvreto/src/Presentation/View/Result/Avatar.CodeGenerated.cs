/*
 * Holds the inspector-assigned part objects of a result avatar and receives its IAvatarModel
 * through Inject. Avatar.cs reads both in Start to dress the parts. The three face objects each
 * get their own sprite. MovingHeart is the object whose MovingHeart component is triggered when
 * the avatar reaches the centre.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;
using UnityModule;

#pragma warning disable 0414

namespace JalsaTia.Evreto.Presentation.View.Result
{
    public partial class Avatar : UIBehaviour, IButtonView, IInjectableView<IAvatarModel>
    {
        /// <summary>
        /// Each part object needs an Image component, because Avatar.cs assigns its sprite.
        /// </summary>
        [SerializeField]
        private GameObject head;
        private GameObject Head => head;

    
        [SerializeField]
        private GameObject normalFace;
        private GameObject NormalFace => normalFace;

    
        [SerializeField]
        private GameObject goodFace;
        private GameObject GoodFace => goodFace;

    
        [SerializeField]
        private GameObject badFace;
        private GameObject BadFace => badFace;

    
        /// <summary>
        /// Glass is deactivated instead of filled when the model has no glass sprite.
        /// </summary>
        [SerializeField]
        private GameObject glass;
        private GameObject Glass => glass;

    
        [SerializeField]
        private GameObject rightHand;
        private GameObject RightHand => rightHand;

    
        [SerializeField]
        private GameObject leftHand;
        private GameObject LeftHand => leftHand;

    
        [SerializeField]
        private GameObject body;
        private GameObject Body => body;

    
        [SerializeField]
        private GameObject hip;
        private GameObject Hip => hip;

    
        [SerializeField]
        private GameObject rightFoot;
        private GameObject RightFoot => rightFoot;

    
        [SerializeField]
        private GameObject leftFoot;
        private GameObject LeftFoot => leftFoot;

    
        /// <summary>
        /// Must carry a MovingHeart component, which OnEnterCenter calls.
        /// </summary>
        [SerializeField]
        private GameObject movingHeart;
        private GameObject MovingHeart => movingHeart;

    
        /// <summary>
        /// Public and writable outside Inject. It must be set before Start, which reads it without
        /// a null check.
        /// </summary>
        public IAvatarModel AvatarModel;

        public void Inject(IAvatarModel model){AvatarModel = model;}
    }
}
