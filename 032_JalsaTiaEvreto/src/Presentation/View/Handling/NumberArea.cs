/*
 * Builds a number out of digit sprites and nudges the area by a relative offset for each
 * direction.
 */
using System;
using CAFU.Generics.Extension;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Evreto.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Evreto.Presentation.View.Handling
{
    public class NumberArea : UIBehaviour, IButtonView
    {
        [SerializeField] private GameObject digitPrefab;

        [SerializeField] private GameObject avatar;
        private GameObject DigitPrefab => digitPrefab;
        private GameObject Avatar => avatar;


        public void SetDigit(int n)
        {
            Debug.Log($"SetDigit: {n}");
            // Runs once per character of n's decimal string and takes digits from the least
            // significant end: pow is 10^(i+1), digit is (n % pow)/(pow/10). For n = 305 it gives
            // 5, then 0, then 3, each added as a new last child. Earlier digit objects are never
            // removed, so a second call appends.
            for (int i = 0; i < n.ToString().Length; i++)
            {
                var pow = (int)Math.Pow(10, i + 1);
                int digit = n % pow / (pow / 10);
                var digitObject = Instantiate(this.DigitPrefab, this.transform);
                digitObject.GetComponent<Image>().sprite = this.GetPresenter().GetDigit(digit).Value;
            }
        }

        public void SetUp()
        {
            // Offsets are relative, unlike IconArea: each call shifts again, so SetUp followed by
            // SetDown restores the position.
            var r = GetComponent<RectTransform>();
            var item = r.anchoredPosition;
            item.y += -20f;
            r.anchoredPosition = item;
        }

        public void SetDown()
        {
            var r = GetComponent<RectTransform>();
            var item = r.anchoredPosition;
            item.y += 20f;
            r.anchoredPosition = item;
        }

        public void SetRight()
        {
            var r = GetComponent<RectTransform>();
            var item = r.anchoredPosition;
            // Right shifts x rather than y.
            item.x += -10f;
            r.anchoredPosition = item;
        }
    }
}
