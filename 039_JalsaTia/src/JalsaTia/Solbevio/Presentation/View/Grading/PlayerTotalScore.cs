/*
 * Renders a player's total score as up to three digit images with leading zero digits hidden. It
 * also logs the score to analytics when the player is not a CPU, and subscribes only after the
 * lazy-event hook reports its start.
 */
using UnityEngine;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using CAFU.LazyEventHook.Presentation.Presenter;
using UniRx;
using JalsaTia.Solbevio.Presentation.Presenter;
using JalsaTia.Common.FirebaseAnalytics.Utility;
using JalsaTia.Solbevio.Utility;

namespace JalsaTia.Solbevio.Presentation.View.Grading
{
    [RequireComponent(typeof(UnityEngine.UI.Text))]
    public class PlayerTotalScore : MonoBehaviour, IView
    {
        /// <summary>
        /// Indexed by digit value, so entry 0 must be the zero sprite and the array needs ten
        /// entries.
        /// </summary>
        [SerializeField] private Sprite[] digitNumbers;
        /// <summary>
        /// Digit01 shows the ones place, Digit02 the tens and Digit03 the hundreds.
        /// </summary>
        [SerializeField] private Image digit01Image;
        [SerializeField] private Image digit02Image;
        [SerializeField] private Image digit03Image;
        public int PlayOrder = 0;

        private Sprite[] DigitNumbers { get { return digitNumbers; } }
        private Image Digit01Image { get { return digit01Image; } }
        private Image Digit02Image { get { return digit02Image; } }
        private Image Digit03Image { get { return digit03Image; } }

        void Start()
        {
            this.GetPresenter<ILazyEventHookPresenter>()
                .StartedAsObservable
                .Subscribe(_ =>
                {
                    OnStarted();
                })
                .AddTo(this);
        }

        private void OnStarted()
        {
            this.GetPresenter<IPlayerItemPresenter>()
                .GetTotalScoreAsObservable(PlayOrder)
                .Subscribe(score =>
                {
                    // The player is looked up by the same PlayOrder used for the score, so only
                    // non-CPU players produce the "grading" event.
                    if (!this.GetPresenter<IPlayerPresenter>().GetPlayer(PlayOrder).IsCPU)
                    {
                        // ゲーム中に稼いだスコアを送る
                        FirebaseAnalytics.Instance.LogEventScore(
                            "grading",
                            score,
                            new FirebaseAnalytics.Parameter("play_order", PlayOrder)
                        );
                    }

                    // Padding to three digits makes every position exist: a score of 42 becomes
                    // "042", giving ones 2, tens 4 and hundreds 0.
                    var str = score.ToString("D3");
                    Digit01Image.sprite = DigitNumbers[int.Parse(str.Substring(2, 1))];
                    Digit02Image.sprite = DigitNumbers[int.Parse(str.Substring(1, 1))];
                    Digit03Image.sprite = DigitNumbers[int.Parse(str.Substring(0, 1))];
                    Digit01Image.SetNativeSize();
                    Digit02Image.SetNativeSize();
                    Digit03Image.SetNativeSize();

                    // With 42 the hundreds image is hidden and the tens image stays; with 7 both
                    // the hundreds and tens images are hidden, leaving one digit.
                    if (score < 100)
                    {
                        Digit03Image.gameObject.SetActive(false);
                    }
                    if (score < 10)
                    {
                        Digit02Image.gameObject.SetActive(false);
                    }
                })
                .AddTo(this);
        }
    }
}
