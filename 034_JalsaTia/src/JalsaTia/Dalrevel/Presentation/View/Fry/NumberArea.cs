/*
 * Redraws the point total as digit images each time the presenter's point value changes. It clears
 * the old digits and creates one child object for each decimal digit.
 */
using System;
using UnityEngine;
using CAFU.Core.Presentation.View;
using CAFU.Point.Presentation.Presenter;
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine.EventSystems;
using UniRx;
using UnityEngine.UI;

namespace JalsaTia.Dalrevel.Presentation.View.Fry
{
    public class NumberArea : UIBehaviour,
        IButtonView
    {
        [SerializeField]
        private GameObject digitPrefab;

        private GameObject DigitPrefab => digitPrefab;

        protected override void Start()
        {
            this.GetPresenter().GetPointAsObservable().Subscribe(SetDigit).AddTo(this);
        }

        private void SetDigit(int number)
        {
            Debug.Log($"SetDigit: {number}");
            DeleteDigit();

            var digits = number.ToString().Length;

            for (var i = 0; i < digits; i++)
            {
                // Reads the digits from the right, so the units child is created first; for 305,
                // i=0 gives 5, i=1 gives 0 and i=2 gives 3.
                var digit = int.Parse(number.ToString().Substring(digits - 1 - i, 1));
                var newDigit = Instantiate(DigitPrefab, transform);
                // Each digit's sprite comes from the presenter's digit model for that value.
                newDigit.GetComponent<Image>().sprite = this.GetPresenter().GetDigitModel(digit).SerifImage;
            }
        }

        private void DeleteDigit()
        {
            foreach (Transform child in transform)
            {
                // Destroy takes effect at the end of the frame, so the old digits stay in the
                // hierarchy alongside the new ones until then.
                Destroy(child.gameObject);
            }
        }
    }
}
