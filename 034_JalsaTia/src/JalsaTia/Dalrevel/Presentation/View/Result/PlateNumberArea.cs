/*
 * Shows, as digit images, how many points remain until the next rank. Start subscribes SetCount to
 * the presenter's next-plate count stream first. Only then does it push the remaining count, so
 * that value reaches SetCount even if the stream does not replay.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;

namespace JalsaTia.Dalrevel.Presentation.View.Result
{
    public class PlateNumberArea : UIBehaviour, IButtonView
    {
        [SerializeField]
        private GameObject digitPrefab;
        private GameObject DigitPrefab {
            get {
                return this.digitPrefab;
            }
        }

        protected override void Start()
        {
            this.GetPresenter().OnChangeNextPlateCountAsObservable().Subscribe(this.SetCount).AddTo(this);
            this.GetPresenter().SetNextPlateCount(this.GetMoreCount());
        }

        /// <summary>
        /// 残りの数を表示（負の値は0として表示）
        /// </summary>
        private void SetCount(int count)
        {
            // Negative counts are clamped to 0. This keeps the text passed on free of a minus
            // sign.
            this.SetDigit(count >= 0 ? count : 0);
        }

        /// <summary>
        /// 次のRankまでに必要な数を取得
        /// </summary>
        private int GetMoreCount()
        {
            var presenter = this.GetPresenter();
            // Computed as the next rank's RequiredPoint minus the sum point. For example,
            // RequiredPoint 100 and a sum of 120 give -20, which is shown as 0.
            return presenter.GetNextRankModel().RequiredPoint - presenter.GetSumPoint();
        }

        private void SetDigit(int number)
        {
            Debug.Log(string.Format("SetDigit: {0}", number));
            DeleteDigit();
            var text = number.ToString();
            // 下の桁から順に並べる
            for (int index = text.Length - 1; index >= 0; index--) {
                // Copies are created from the last character back. For 42, the image for 2 is made
                // first, then the image for 4.
                var digit = Instantiate(DigitPrefab, transform);
                // text[index] - '0' turns a digit character into a value from 0 to 9. This works
                // because SetCount passes only non-negative numbers.
                digit.GetComponent<Image>().sprite = this.GetPresenter().GetDigitModel(text[index] - '0').SerifImage;
            }
        }

        private void DeleteDigit() {
            foreach (Transform child in transform) {
                Destroy(child.gameObject);
            }
        }
    }
}
