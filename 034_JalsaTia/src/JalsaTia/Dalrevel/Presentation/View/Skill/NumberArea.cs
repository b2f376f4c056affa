/*
 * Shows the total point from ISkillRankPresenter as digit images. Each value from the total-point
 * stream clears the existing children. It then builds one digit prefab copy per decimal digit,
 * with each sprite taken from the presenter's digit model.
 */
using UnityEngine;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Dalrevel.Presentation.Presenter;
using JalsaTia.Dalrevel.Presentation.Presenter.Component;
using CAFU.Core.Presentation.View;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UniRx;

namespace JalsaTia.Dalrevel.Presentation.View.Skill
{
    public class NumberArea : UnityEngine.EventSystems.UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView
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
            // AddTo disposes this subscription along with the component.
            this.GetPresenter<ISkillRankPresenter>().GetTotalPointAsObservable().Subscribe(this.SetDigit).AddTo(this);
        }

        private void SetDigit(int number)
        {
            Debug.Log(string.Format("SetDigit: {0}", number));
            DeleteDigit();
            var len = number.ToString().Length;
            // For 47, len is 2. degit 0 reads index 1 ('7') and degit 1 reads index 0 ('4'), so
            // the image for 7 is created first.
            for (int degit = 0; degit < len; degit++) {
                // 現在のdegit桁の数を取得
                var num = int.Parse(number.ToString().Substring(len - 1 - degit, 1));
                var digit = Instantiate(DigitPrefab, transform);
                digit.GetComponent<Image>().sprite = this.GetPresenter<ISkillRankPresenter>().GetDigitModel(num).SerifImage;
            }
            

        }
        /// <summary>
        /// Destroy takes effect at the end of the frame, so the cleared children still exist while
        /// the new digits are added.
        /// </summary>
        private void DeleteDigit() {
            foreach (Transform child in transform) {
                Destroy(child.gameObject);
            }
        }
    }
}
