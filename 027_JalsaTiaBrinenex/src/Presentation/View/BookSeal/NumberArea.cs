/*
 * One numbered slot on the seal book page, built from an injected model. It moves to the model's
 * position, shows its seal once the play count reaches the number, and fills its circle with one
 * gray digit image per decimal digit. Inject must run before Start, since Start reads the model.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Brinenex.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Brinenex.Presentation.View.BookSeal
{
    public class NumberArea : UIBehaviour, IButtonView, IInjectableView<INumberAreaModel>
    {
        private INumberAreaModel numberAreaModel;

        [SerializeField] private GameObject numberPrefab;

        private GameObject NumberPrefab => numberPrefab;

        [SerializeField] private GameObject numberCircle;

        private GameObject NumberCircle => numberCircle;

        [SerializeField] private GameObject seal;

        private GameObject Seal => seal;

        [SerializeField] private Image sealImage;

        private Image SealImage => sealImage;

        public void Inject(INumberAreaModel model)
        {
            numberAreaModel = model;
        }

        protected override void Start()
        {
            SetPosition();

            SetSeal();

            SetDigit();
        }

        private void SetDigit()
        {
            var num = numberAreaModel.Number.Value;

            for (var i = 0; i < num.ToString().Length; i++)
            {
                // Here radix / 10 equals 10^i, so value is the i-th digit from the right. For 123,
                // i = 0, 1, 2 gives 3, 2, 1, and digit objects are instantiated in that order.
                var radix = (int) Math.Pow(10, i + 1);
                var value = num / (radix / 10) % 10;

                GameObject numberObj = GameObject.Instantiate(NumberPrefab, numberCircle.transform);
                Image numberImage = numberObj.GetComponent<Image>();
                numberImage.sprite = this.GetPresenter().GetGrayDigit(value).Value;
            }
        }

        private void SetSeal()
        {
            // The seal shows when play count is at least the number, so 10 plays reveal the seals
            // numbered 1 to 10.
            SealImage.gameObject.SetActive(this.GetPresenter().GetPlayCount() >= numberAreaModel.Number.Value);
        }

        private void SetPosition()
        {
            transform.localPosition = numberAreaModel.Position;
        }
    }
}
