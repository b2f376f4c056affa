/*
 * Fills one lottery slot with an item's sprite and score, followed by a row of dice numbers
 * separated by commas. It then moves the "can get" text to the end of that row.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Solbevio.Domain.Model;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Solbevio.Presentation.View.Faker
{
    public class LotteryItemCell : MonoBehaviour, IView
    {
        public Image ItemImage;
        public TextMeshProUGUI ScoreText;
        public GameObject DiceNumberPrefab;
        public GameObject CommmaPrefab;
        public Transform DiceContainerTrans;
        public Transform CanGetTxtTrans;

        public void Render(FakerItemModel model)
        {
            ItemImage.sprite = model.Item.Sprite;
            ScoreText.text = model.Item.Score.ToString();
            // Each die value gets one DiceNumber instance, with a comma between neighbours; for
            // example, values {2, 5, 6} produce die, comma, die, comma, die, which is three dice
            // and two commas.
            for (int i = 0; i < model.DiceValues.Length; i++)
            {
                int value = model.DiceValues[i];
                GameObject diceInstance = Instantiate(DiceNumberPrefab);
                DiceNumber diceNumber = diceInstance.GetComponent<DiceNumber>();
                diceNumber.SetDiceNum(value);
                // Passing false as worldPositionStays keeps the prefab's local layout under the
                // container instead of preserving its world position.
                diceInstance.transform.SetParent(DiceContainerTrans, false);

                if (i != model.DiceValues.Length - 1)
                {
                    GameObject commaInstance = Instantiate(CommmaPrefab);
                    commaInstance.transform.SetParent(DiceContainerTrans, false);
                }
            }
            
            // The new dice and commas are appended as the last children, so this step is needed to
            // place the text after all of them.
            CanGetTxtTrans.SetAsLastSibling();
        }
    }
}
