/*
 * Renders one queued avatar on the handling screen and animates it along the line. Start fills the
 * sprite parts, binds the number and destination colour to the icon areas and subscribes to the
 * presenter's judging results. It then moves the avatar to the first sibling and plays the start
 * animation for its order. Changes of Order fire walk-forward transitions, and the end of an
 * animation clip either hands control back to the presenter or chains into a walk. Only the avatar
 * whose Order is 1 reacts to a judgement.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Domain.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;

namespace JalsaTia.Evreto.Presentation.View.Handling
{
    /// <summary>
    /// パーツに各行き先の情報を付与したView.
    /// </summary>
    public class Avatar : UIBehaviour, IButtonView, IInjectableView<IAvatarModel>
    {
        /// <summary>
        /// Parts assigned in the Inspector; the read-only properties below return these objects
        /// unchanged.
        /// </summary>
        [SerializeField]
        private GameObject iconArea;

        [SerializeField]
        private GameObject numberArea;

        [SerializeField]
        private GameObject charaIcon;

        [SerializeField]
        private GameObject head;

        [SerializeField]
        private GameObject normalFace;

        [SerializeField]
        private GameObject goodFace;

        [SerializeField]
        private GameObject badFace;

        [SerializeField]
        private GameObject missFace;

        [SerializeField]
        private GameObject glass;

        [SerializeField]
        private GameObject rightHand;

        [SerializeField]
        private GameObject leftHand;

        [SerializeField]
        private GameObject body;

        [SerializeField]
        private GameObject hip;

        [SerializeField]
        private GameObject rightFoot;

        [SerializeField]
        private GameObject leftFoot;

        /// <summary>
        /// Public so that Avatars can clear it before destroying this avatar.
        /// </summary>
        public IAvatarModel AvatarModel;

        /// <summary>
        /// Names of the clips that end a correct judgement; when one of them finishes, the
        /// presenter shows the buttons and moves on to the next avatar.
        /// </summary>
        private readonly List<string> nameList = new List<string> { "Correct_Moveup", "Correct_Movedown", "Correct_Return" };

        private GameObject IconArea
        {
            get
            {
                return iconArea;
            }
        }

        private GameObject NumberArea
        {
            get
            {
                return numberArea;
            }
        }

        private GameObject CharaIcon
        {
            get
            {
                return charaIcon;
            }
        }

        private GameObject Head
        {
            get
            {
                return head;
            }
        }

        private GameObject NormalFace
        {
            get
            {
                return normalFace;
            }
        }

        private GameObject GoodFace
        {
            get
            {
                return goodFace;
            }
        }

        private GameObject BadFace
        {
            get
            {
                return badFace;
            }
        }

        private GameObject MissFace
        {
            get
            {
                return missFace;
            }
        }

        private GameObject Glass
        {
            get
            {
                return glass;
            }
        }

        private GameObject RightHand
        {
            get
            {
                return rightHand;
            }
        }

        private GameObject LeftHand
        {
            get
            {
                return leftHand;
            }
        }

        private GameObject Body
        {
            get
            {
                return body;
            }
        }

        private GameObject Hip
        {
            get
            {
                return hip;
            }
        }

        private GameObject RightFoot
        {
            get
            {
                return rightFoot;
            }
        }

        private GameObject LeftFoot
        {
            get
            {
                return leftFoot;
            }
        }

        /// <summary>
        /// AvatarModelをInjectする.
        /// </summary>
        /// <param name="model">IAvatarModel</param>
        public void Inject(IAvatarModel model)
        {
            AvatarModel = model;
        }

        /// <summary>
        /// 描画開始時に処理を行う.
        /// </summary>
        protected override void Start()
        {
            // Every setup step reads AvatarModel, so Inject must have run before Start.
            SetAvatarParts();
            SetNumber();
            SetColor();
            SetArrowDirectionAndPosition();
            OnJudge();
            // Moving to the first sibling puts the newest avatar at the front of its parent's
            // child list, which leaves older avatars toward the end, where Avatars removes them.
            transform.SetAsFirstSibling();
            // The start state is chosen by order; for example, Order 3 plays the Animator state
            // "Start3".
            GetComponent<Animator>().Play($"Start{AvatarModel.Order.Value}");

            AvatarModel.Order
                .Subscribe(Move)
                .AddTo(this);

            OnDispatchEnd();
        }

        /// <summary>
        /// Only an order of 1 or more fires a trigger, named from the previous and the new order:
        /// Order 2 fires "3to2", while 0 and negative values do nothing.
        /// </summary>
        private void Move(int i)
        {
            if (i >= 1)
            {
                Debug.Log($"Move: {i}, {i + 1}to{i}, AvatarModel: {AvatarModel}");
                GetComponent<Animator>().SetTrigger($"{i + 1}to{i}");
            }
        }

        /// <summary>
        /// GeneralDispatcherの処理を呼ぶ関数.
        /// </summary>
        private void OnDispatchEnd()
        {
            // Listens for the end of each animation clip reported by the GeneralDispatcher on this
            // object.
            GetComponent<UnityModule.AnimationEventDispatcher.GeneralDispatcher>()
                .OnDispatchEndAsObservable()
                .Subscribe(animationEvent =>
                {
                    var clipName = animationEvent.animatorClipInfo.clip.name;
                    Debug.Log($"clipName: {clipName}");

                    // Clip names are matched exactly against nameList first, so those clips never
                    // reach the "to" branch below.
                    if (nameList.Contains(clipName))
                    {
                        this.GetPresenter().ShowButtons();
                        this.GetPresenter().NextAvatar();
                    }
                    else if (clipName.Contains("to"))
                    {
                        // The text after the first "to" must be an integer, or Convert.ToInt32
                        // throws. Clip "3to2" splits into "3" and "2" and plays "Walk2", and any
                        // other clip whose name contains "to" is parsed the same way.
                        var i = Convert.ToInt32(clipName.Split(new string[] { "to" }, StringSplitOptions.None)[1]);
                        GetComponent<Animator>().Play($"Walk{i}");
                    }
                });
        }

        /// <summary>
        /// パーツを設定する.
        /// </summary>
        private void SetAvatarParts()
        {
            Head.GetComponent<Image>().sprite = AvatarModel.Head;
            NormalFace.GetComponent<Image>().sprite = AvatarModel.NormalFace;
            GoodFace.GetComponent<Image>().sprite = AvatarModel.GoodFace;
            BadFace.GetComponent<Image>().sprite = AvatarModel.BadFace;
            MissFace.GetComponent<Image>().sprite = AvatarModel.MissFace;

            // メガネが無い場合は非表示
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

        /// <summary>
        /// ナンバーエリアに番地を反映させる.
        /// </summary>
        private void SetNumber()
        {
            // Each new Number value is pushed into the digits of the NumberArea component.
            AvatarModel.Number
                .Subscribe(n => NumberArea.GetComponent<NumberArea>().SetDigit(n))
                .AddTo(this);
        }

        /// <summary>
        /// パーツや行き先に色を設定する.
        /// </summary>
        private void SetColor()
        {
            // Each new destination sets the icon colour from that destination's Color.
            AvatarModel.DestinationModel
                .Subscribe(destinationModel => CharaIcon.GetComponent<CharaIcon>().SetColor(destinationModel.Color))
                .AddTo(this);
        }

        /// <summary>
        /// 行き先によって、アイコンエリアとナンバーエリアの向きと配置を設定する.
        /// </summary>
        private void SetArrowDirectionAndPosition()
        {
            // The layout is recomputed only when Number changes; a change of destination alone
            // does not re-run it.
            AvatarModel.Number
                .Subscribe(n =>
                {
                    var charaIcon = CharaIcon.GetComponent<CharaIcon>();
                    var iconArea = IconArea.GetComponent<IconArea>();
                    var numberArea = NumberArea.GetComponent<NumberArea>();

                    // The wrong-destination check takes priority over the number. Otherwise a
                    // number below 31 points up and anything else points down, so 30 is up and 31
                    // is down, the same split the two handling buttons use.
                    if (IsIncorrectDestination())
                    {
                        charaIcon.SetRight();
                        iconArea.SetRight();
                        numberArea.SetRight();
                    }
                    else if (n < 31)
                    {
                        charaIcon.SetUp();
                        iconArea.SetUp();
                        numberArea.SetUp();
                    }
                    else
                    {
                        charaIcon.SetDown();
                        iconArea.SetDown();
                        numberArea.SetDown();
                    }
                })
                .AddTo(this);
        }

        /// <summary>
        /// 間違った行き先かどうか判定する.
        /// </summary>
        /// <returns>フラグ</returns>
        private bool IsIncorrectDestination()
        {
            var incorrectDestinationModel = this.GetPresenter().GetIncorrectDestinationModel();
            // Compares only the destination Type, reading the avatar's current destination at the
            // moment of the call.
            return incorrectDestinationModel.Type == AvatarModel.DestinationModel.Value.Type;
        }

        /// <summary>
        /// 判定処理.
        /// </summary>
        private void OnJudge()
        {
            // 判定結果が出た = 選択したキャラが判定用のキャラ、のとき
            this.GetPresenter().OnChangeHandlingResultTypeAsObservable()
                .Where(_ => AvatarModel.Order.Value == 1)
                .Subscribe(type =>
                {
                    // The Where above limits this to the avatar at Order 1. Each correct result
                    // fires its move trigger and hides the icon area. Incorrect fires its trigger
                    // but keeps the icon visible, and any other result type does nothing.
                    switch (type)
                    {
                        case HandlingResultType.CorrectUpper:
                            GetComponent<Animator>().SetTrigger("MoveUp");
                            HideCharaIcon();
                            break;
                        case HandlingResultType.CorrectLower:
                            GetComponent<Animator>().SetTrigger("MoveDown");
                            HideCharaIcon();
                            break;
                        case HandlingResultType.CorrectReturn:
                            GetComponent<Animator>().SetTrigger("Return");
                            HideCharaIcon();
                            break;
                        case HandlingResultType.Incorrect:
                            GetComponent<Animator>().SetTrigger("Incorrect");
                            break;
                    }
                })
                .AddTo(this);
        }

        private void HideCharaIcon()
        {
            // Deactivates the whole icon area, not only the character icon inside it.
            IconArea.SetActive(false);
        }
    }
}
