/*
 * Dresses an avatar from its injected model at Start, then plays the Walk animation. It triggers
 * the heart when the avatar enters the centre and destroys the avatar when it enters the left.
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
    public partial class Avatar
    {
        protected override void Start()
        {
            SetAvatarParts();
            GetComponent<Animator>().Play("Walk");
        }

        private void SetAvatarParts()
        {
            Head.GetComponent<Image>().sprite = AvatarModel.Head;
            NormalFace.GetComponent<Image>().sprite = AvatarModel.NormalFace;
            GoodFace.GetComponent<Image>().sprite = AvatarModel.GoodFace;
            BadFace.GetComponent<Image>().sprite = AvatarModel.BadFace;

            // Unity's bool conversion on a Sprite is false for a null or destroyed sprite, so a
            // model with no glasses hides the Glass object.
            if (AvatarModel.Glass)
            {
                Glass.GetComponent<Image>().sprite = AvatarModel.Glass;
            }
            else
            {
                Glass.SetActive(false);
            }

            Body.GetComponent<Image>().sprite = AvatarModel.Body;
            RightHand.GetComponent<Image>().sprite = AvatarModel.RightHand;
            LeftHand.GetComponent<Image>().sprite = AvatarModel.LeftHand;
            Hip.GetComponent<Image>().sprite = AvatarModel.Hip;
            RightFoot.GetComponent<Image>().sprite = AvatarModel.RightFoot;
            LeftFoot.GetComponent<Image>().sprite = AvatarModel.LeftFoot;
        }

        public void OnEnterCenter()
        {
            // Forwards to the MovingHeart component on the MovingHeart part object.
            MovingHeart.GetComponent<MovingHeart>().EnterCenter();
        }

        public void OnEnterLeft()
        {
            // Destroying the whole object also removes the avatar from the Avatars parent's
            // children.
            Destroy(gameObject);
        }
    }
}
