/*
 * Places one numbered stamp slot. Once a model is injected, Start moves the slot to the model's
 * position. It then shows the seal when the presenter's point total reaches the slot's number.
 * Finally, it builds one gray digit sprite per decimal digit of that number under the number
 * circle.
 */
using System;
using CAFU.Point.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using JalsaTia.Life.Domain.Model;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Life.Presentation.View.Stamp
{
    public class NumberArea : UIBehaviour, IInjectableView<INumberAreaModel>
    {
        private INumberAreaModel NumberAreaModel;
        [SerializeField] private GameObject numberPrefab;
        private GameObject NumberPrefab => numberPrefab;

        [SerializeField] private GameObject numberCircle;
        private GameObject NumberCircle => numberCircle;

        [SerializeField] private GameObject seal;
        private GameObject Seal => seal;

        [SerializeField] private Image sealImage;
        private Image SealImage => sealImage;

        /// <summary>
        /// Must run before Start, because all three setup steps in Start read NumberAreaModel.
        /// </summary>
        public void Inject(INumberAreaModel model)
        {
            NumberAreaModel = model;
        }

        protected override void Start()
        {
            base.Start();
            SetPosition();
            SetSeal();
            SetDigit();
        }

        private void SetDigit()
        {
            // The digit sprites are added least significant first. For 123, the loop reads 123 /
            // 1 % 10 = 3, then 123 / 10 % 10 = 2, then 123 / 100 % 10 = 1.
            var num = NumberAreaModel.Number.Value;
            // The digit count comes from the decimal string, so a number of 0 still yields one
            // digit, drawn as 0.
            var numLength = num.ToString().Length;

            for (var i = 0; i < numLength; i++)
            {
                var digitSize = (int)Math.Pow(10, i);
                var digit = num / digitSize % 10;

                GameObject number = Instantiate(NumberPrefab, numberCircle.transform);
                number.GetComponent<Image>().sprite = this.GetPresenter().GetGrayDigit(digit).Value;
            }
        }

        private void SetSeal()
        {
            // Example: with Number 10, a point total of 10 or 12 shows the seal, and 9 hides it.
            SealImage.gameObject.SetActive(this.GetPresenter().GetPoint() >= NumberAreaModel.Number.Value);
        }

        private void SetPosition()
        {
            transform.localPosition = NumberAreaModel.Position;
        }
    }
}
