/*
 * Draws a score of up to three digits using one Image per digit. Subclasses feed it values through
 * Render.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Torvivan.Presentation.View
{
    public class ScoreRenderer : MonoBehaviour, IView
    {
        [SerializeField]
        List<Sprite> numberSpriteList;
        List<Sprite> NumberSpriteList { get { return numberSpriteList; } }

        [SerializeField]
        Image digitImage1;
        Image DigitImage1 { get { return digitImage1; } }

        [SerializeField]
        Image digitImage2;
        Image DigitImage2 { get { return digitImage2; } }

        [SerializeField]
        Image digitImage3;
        Image DigitImage3 { get { return digitImage3; } }

        protected void Render(int score)
        {
            // Higher digits appear only when needed: 7 shows one digit, 42 shows two, and 305
            // shows three.
            DigitImage2.gameObject.SetActive(score >= 10);
            DigitImage3.gameObject.SetActive(score >= 100);

            DigitImage1.sprite = GetNumberSprite(score % 10);

            // For 305 the digits come out as units 5, tens (305/10)%10 = 0 and hundreds 305/100 =
            // 3.
            if (DigitImage2.gameObject.activeSelf)
            {
                DigitImage2.sprite = GetNumberSprite((score / 10) % 10);
            }

            if (DigitImage3.gameObject.activeSelf)
            {
                DigitImage3.sprite = GetNumberSprite(score / 100);
            }
        }

        /// <summary>
        /// The list is indexed by digit value, so entry 0 must be the zero sprite and entry 9 the
        /// nine sprite.
        /// </summary>
        Sprite GetNumberSprite(int score)
        {
            return NumberSpriteList[score];
        }
    }
}
