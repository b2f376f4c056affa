/*
 * Shows the presenter's point as a row of digit images. Each value from the point stream clears
 * the old children. It then builds one prefab copy per decimal digit, with the sprite taken from
 * the presenter's digit model.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Presentation.Presenter;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Point.Presentation.Presenter;
using UniRx;

namespace JalsaTia.Dalrevel.Presentation.View.Result
{
    public class NumberArea : UnityEngine.EventSystems.UIBehaviour, IButtonView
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
            // AddTo ties the subscription to this component, so it is disposed when the component
            // is destroyed.
            this.GetPresenter().GetPointAsObservable().Subscribe(SetDigit).AddTo(this);
        }

        private void SetDigit(int number)
        {
            Debug.Log(string.Format("SetDigit: {0}", number));
            DeleteDigit();
            var len = number.ToString().Length;
            // Digits are created from the lowest place up. For 305, degit 0 reads index 2 ('5'),
            // then index 1 ('0'), then index 0 ('3').
            for (int degit = 0; degit < len; degit++) {
                // 現在のdegit桁の数を取得
                var num = int.Parse(number.ToString().Substring(len - 1 - degit, 1));
                var digit = Instantiate(DigitPrefab, transform);
                digit.GetComponent<Image>().sprite = this.GetPresenter().GetDigitModel(num).SerifImage;
            }
            

        }
        /// <summary>
        /// Destroy takes effect at the end of the frame. The old children therefore still exist
        /// while the new ones are being added.
        /// </summary>
        private void DeleteDigit() {
            foreach (Transform child in transform) {
                Destroy(child.gameObject);
            }
        }
    }
}
