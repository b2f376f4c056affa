/*
 * At Start, calls ClearWord on the presenter first, then adds one child built from the card-set
 * prefab for each item of GetWordList, handing that item to AddChildView.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

namespace Presentation.View.BookWord
{
    public class CardArea : UIBehaviour, IButtonView, IView
    {
        [SerializeField] private GameObject cardSetPrefab;

        private GameObject CardSetPrefab => cardSetPrefab;

        protected override void Start()
        {
            this.GetPresenter().ClearWord();
            foreach (var item in this.GetPresenter().GetWordList())
            {
                transform.AddChildView(CardSetPrefab, item);
            }
        }
    }
}
