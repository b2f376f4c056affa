/*
 * Fills the word selection area. On Start it clears the presenter's current word, then adds one
 * child from CardSetPrefab for each word model, in the order the presenter's word list returns
 * them.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Brinenex.Domain.Model;
using UnityEngine;
using UnityEngine.EventSystems;
using CAFU.Music.Presentation.Presenter;

namespace JalsaTia.Brinenex.Presentation.View.SelectWord
{
    public class CardArea : UIBehaviour, IView
    {
        public GameObject CardSetPrefab;

        protected override void Start()
        {
            this.GetPresenter().ClearWord();

            var wordList = this.GetPresenter().GetWordList();

            foreach (IWordModel word in wordList)
            {
                CAFU.Core.Presentation.View.ViewExtension.AddChildView<IWordModel>(transform, CardSetPrefab, word);
            }
        }
    }
}
