/*
 * Renders one numbered area of the reward seal board. On Start it moves to the injected model's
 * position, sets up its seal from the presenter's play count, and adds one gray digit sprite for
 * each decimal digit of its number under the number circle.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using JalsaTia.Common.Button.Presentation.View;

namespace JalsaTia.Brinenex.Presentation.View.RewardSeal
{
    public class NumberArea : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView, IInjectableView<INumberAreaModel>
    {
        [SerializeField]
        private GameObject numberPrefab;
        [SerializeField]
        private GameObject numberCircle;
        [SerializeField]
        private GameObject seal;
        [SerializeField]
        private Image sealImage;

        private INumberAreaModel numberAreaModel;

        private GameObject NumberPrefab => numberPrefab;
        private GameObject NumberCircle => numberCircle;
        private GameObject Seal => seal;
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
            for (var digit = 0; digit < num.ToString().Length; digit++)
            {
                // Digits come out lowest first. For 23, primary 10 gives 23 % 10 / 1 = 3 and
                // primary 100 gives 23 % 100 / 10 = 2, so 3 is instantiated before 2.
                var primary = (int)Math.Pow(10, digit + 1);
                var number = (num % primary) / (primary / 10);
                var numberObj = Instantiate(NumberPrefab, numberCircle.transform);
                numberObj.GetComponent<Image>().sprite = this.GetPresenter().GetGrayDigit(number).Value;
            }
        }

        private void SetSeal()
        {
            // A number below the play count shows the static seal image. A number equal to the
            // play count plays the Put animation instead, and a higher number shows neither.
            SealImage.transform.gameObject.SetActive(this.GetPresenter().GetPlayCount() > numberAreaModel.Number.Value);

            if (this.GetPresenter().GetPlayCount() == numberAreaModel.Number.Value)
            {
                Seal.GetComponent<Animator>().SetTrigger("Put");
            }
        }

        private void SetPosition()
        {
            transform.localPosition = numberAreaModel.Position;
        }
    }
}
