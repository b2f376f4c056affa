/*
 * Keeps the bowl's flake images and pour timelines in step with the pour-milk presenter. On each
 * person change it loads the flake sprites and colour for the current Lorvora model and shows only
 * the layers up to the ordered amount. On reset it plays the reset timeline and stops each fill
 * timeline, and on each fill-amount change it plays that amount's timeline. Every presenter call
 * goes through the GetPresenter extension, which reads the Controller singleton, so that
 * controller must exist before Start runs.
 */
namespace JalsaTia.SolnoNex.Presentation.View.PourMilk
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using CAFU.Timeline.Presentation.Presenter;
    using JalsaTia.SolnoNex.Domain.Enumerates;
    using JalsaTia.SolnoNex.Presentation.Presenter;
    using TimelineName = JalsaTia.SolnoNex.Domain.Enumerates.TimelineName.PourMilk;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// ボウル
    /// </summary>
    public class Bowl : MonoBehaviour, CAFU.Core.Presentation.View.IView
    {
        /// <summary>
        /// Links each fill amount that has its own pour timeline to that timeline. The map's keys
        /// filter fill-change events, and its values are the set of timelines stopped on reset.
        /// </summary>
        private static readonly Dictionary<FillAmount, TimelineName> TIMLINE_NAME_MAP = new Dictionary<FillAmount, TimelineName>
        {
            { FillAmount.Fill01, TimelineName.PourMilk_01 },
            { FillAmount.Fill02, TimelineName.PourMilk_02 },
            { FillAmount.Small, TimelineName.PourMilk_Small },
            { FillAmount.Medium, TimelineName.PourMilk_Medium },
            { FillAmount.Large, TimelineName.PourMilk_Large }
        };

        /// <summary>
        /// Inspector pair that ties one layered flake image to the fill amount it stands for.
        /// </summary>
        [Serializable]
        private struct FlakeImage
        {
            [SerializeField]
            private FillAmount fillAmount;

            [SerializeField]
            private Image image;

            public FillAmount FillAmount
            {
                get { return this.fillAmount; }
            }

            public Image Image
            {
                get { return this.image; }
            }
        }

        /// <summary>
        /// Background flake layer. It always gets the Fill02 sprite and the model colour unchanged,
        /// including its alpha, while the listed layers are forced opaque.
        /// </summary>
        [SerializeField]
        private Image baseFlakeImage;

        [SerializeField]
        private List<FlakeImage> flakeImageList;

        private Image BaseFlakeImage
        {
            get { return this.baseFlakeImage; }
        }

        private List<FlakeImage> FlakeImageList
        {
            get { return this.flakeImageList; }
        }

        #region Lifecycle

        private void Start()
        {
            this.GetPresenter()
                .OnChangePersonAsObservable()
                .Subscribe(
                    _ =>
                    {
                        var orderModel = this.GetPresenter().GetCurrentOrderModel();
                        var lorvoraModel = this.GetPresenter().GetCurrentLorvoraModel();

                        // The base layer's sprite does not depend on the ordered amount; only the
                        // listed layers change with the order.
                        this.BaseFlakeImage.sprite = this.GetPresenter().GetFlakeSprite(lorvoraModel.FlakeType, FillAmount.Fill02);
                        this.BaseFlakeImage.color = lorvoraModel.FlakeColor;

                        this.FlakeImageList
                            .ForEach(
                                x =>
                                {
                                    x.Image.sprite = this.GetPresenter().GetFlakeSprite(lorvoraModel.FlakeType, x.FillAmount);
                                    // Keeps the model's RGB but sets alpha to 1, so the layers
                                    // stay fully opaque even when the flake colour is translucent.
                                    x.Image.color = new Color(lorvoraModel.FlakeColor.r, lorvoraModel.FlakeColor.g, lorvoraModel.FlakeColor.b, 1.0f);
                                    // Shows every layer up to the amount ordered for the Lorvora
                                    // pour; this relies on FillAmount being ordered from least to
                                    // most, and throws if HelpingMap has no Lorvora entry.
                                    x.Image.enabled = x.FillAmount <= (FillAmount)orderModel.HelpingMap[PourType.Lorvora];
                                });
                    });

            this.GetPresenter()
                .OnResetAsObservable()
                .Subscribe(
                    _ =>
                    {
                        // Starts the reset timeline and then stops every fill timeline, so a
                        // partly played pour does not keep running over the reset.
                        this.GetPresenter()
                            .GetPlayableDirector(TimelineName.PourMilk_Reset)
                            .Play();

                        // The map values are copied to a list only so that List.ForEach can be
                        // used on them.
                        TIMLINE_NAME_MAP
                            .Values
                            .ToList()
                            .ForEach(
                                x =>
                                {
                                    this.GetPresenter()
                                        .GetPlayableDirector(x)
                                        .Stop();
                                });
                    });

            this.GetPresenter()
                .OnChangeFillAmountAsObservable()
                .Where(x => Bowl.TIMLINE_NAME_MAP.ContainsKey(x))
                .Subscribe(
                    x =>
                    {
                        this.GetPresenter()
                        .GetPlayableDirector(TIMLINE_NAME_MAP[x])
                        .Play();
                    });
        }

        /// <summary>
        /// Drops the serialized image references when the bowl is destroyed.
        /// </summary>
        private void OnDestroy()
        {
            this.baseFlakeImage = null;
            this.flakeImageList.Clear();
        }
        #endregion
    }
}
