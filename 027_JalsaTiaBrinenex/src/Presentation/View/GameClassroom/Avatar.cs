/*
 * Dresses and animates one student avatar in the classroom game. Its index comes from the Student
 * component on the parent, and every presenter stream it listens to is filtered by that index, so
 * all avatars can share the streams. A makeover event stores the avatar model and sets the
 * sprites; after that, an opened balloon raises the hand, correct and incorrect answers change the
 * face, and a closed balloon resets face and hand.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Domain.Enumerates;
using JalsaTia.Brinenex.Domain.Model;
using JalsaTia.Brinenex.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;

namespace JalsaTia.Brinenex.Presentation.View.GameClassroom
{
    public class Avatar : UIBehaviour, IView
    {
        private GameObject Hand;
        private GameObject Arm;
        private GameObject Body;
        private GameObject Clothe;
        private GameObject Face;
        private GameObject Hair;
        private GameObject HairParts;

        public int Index =>
            transform.parent.gameObject.GetComponent<Student>().Index;

        private IAvatarModel avatar;

        protected override void Start()
        {
            // transform.Find looks only at direct children with these exact names; a missing child
            // returns null and Start throws on .gameObject.
            Arm = transform.Find("Arm").gameObject;
            Hand = transform.Find("Hand").gameObject;
            Body = transform.Find("Body").gameObject;
            Clothe = transform.Find("Clothe").gameObject;
            Face = transform.Find("Face").gameObject;
            Hair = transform.Find("Hair").gameObject;
            HairParts = transform.Find("HairParts").gameObject;

            // The subscription is made before ApplyAvatar is called, so an avatar emitted during
            // that call can still reach this view.
            this.GetPresenter().OnMakeoverAvatarAsObservable()
                .Where(x => x.Index == Index)
                .Subscribe(x =>
                {
                    avatar = x;
                    makeover();
                }).AddTo(this);
            
            this.GetPresenter().ApplyAvatar(Index);

            // The balloon-open subscription is only made once the start stream emits, so hands are
            // not raised before the game begins.
            this.GetPresenter().OnStartAsObservable().Subscribe(_ =>
            {              
                this.GetPresenter().OpenBalloonAsObservable()
                    .Where(y => y.StudentIndex() == Index)
                    .Subscribe(@as =>
                    {
                        raiseHand();
                    }).AddTo(this);
            }).AddTo(this);

            this.GetPresenter().CorrectAsObservable()
                .Where(x => x.StudentIndex() == Index)
                .Subscribe( _ =>
            {
                faceSmile();
            }).AddTo(this);

            this.GetPresenter().IncorrectAsObservable()
                .Where(x => x.StudentIndex() == Index)
                .Subscribe( _ =>
                {
                    faceCry();
                }).AddTo(this);

            this.GetPresenter().CloseBalloonAsObservable()
                .Where(x => x.StudentIndex() == Index)
                .Subscribe( _ =>
                {
                    faceNormal();
                    restHand();
                }).AddTo(this);
        }
        
        private void makeover()
        {
            Clothe.GetComponent<Image>().sprite = avatar.ClothBodySprite;
            Hair.GetComponent<Image>().sprite = avatar.HairSprite;
            Hair.GetComponent<Image>().color = avatar.HairColor;
            
            // Unity's bool conversion treats a null or destroyed sprite as false, which hides the
            // accessory part instead of showing an empty image.
            if(avatar.HairAccessorySprite)
            {
                HairParts.SetActive(true);
                HairParts.GetComponent<Image>().sprite = avatar.HairAccessorySprite;
            }
            else
            {
                HairParts.SetActive(false);
            }
            
            Body.GetComponent<Image>().sprite = avatar.BodySprite;
            Arm.GetComponent<Image>().sprite = avatar.ArmSprite;
            Hand.GetComponent<Image>().sprite = avatar.HandSprite;
            // Ends on the normal face so a new look does not keep an earlier expression.
            faceNormal();
        }
        
        /// <summary>
        /// The face methods index FaceSpriteMap on avatar, so a makeover event must have set it
        /// before any answer or close event arrives.
        /// </summary>
        private void faceSmile()
        {
            Face.GetComponent<Image>().sprite = avatar.FaceSpriteMap[EmotionType.Smile];
        }
        
        private void faceNormal()
        {
            Face.GetComponent<Image>().sprite = avatar.FaceSpriteMap[EmotionType.Normal];
        }
        
        private void faceCry()
        {
            Face.GetComponent<Image>().sprite = avatar.FaceSpriteMap[EmotionType.Cry];
        }

        private void raiseHand()
        {
            // While the game is paused the animator trigger is skipped, so the hand keeps its
            // current pose.
            if(this.GetPresenter().GetPauseGameState()) return;
            
            GetComponent<Animator>().SetTrigger("RaiseHand");
        }

        private void restHand()
        {
            if(this.GetPresenter().GetPauseGameState()) return;

            GetComponent<Animator>().SetTrigger("RestHand");
        }
    }
}
