/*
 * Hides a card's back once that card is unlocked. On Start it asks the presenter about the card at
 * index and deactivates the back if the card is unlocked. The check runs only once, at Start, so
 * unlocking the card later does not hide the back.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Life.Presentation.View.Card
{
	/// <summary>
    /// カードの裏
    /// </summary>
    public class CardBack : UIBehaviour, IView
	{
        /// カードのインデックス
        [SerializeField]
        private int index = default;
        /// <summary>
        /// Set in the Inspector; it must match the index used by the matching card face.
        /// </summary>
        private int Index => index;

        protected override void Start()
        {
            base.Start();

            // アクティブ/非アクティブ切り替え
            SetActive();
        }

        /// アクティブ/非アクティブ切り替え
        private void SetActive()
        {
            // 各カードが開放済みならカードの裏を非アクティブにする
            gameObject.SetActive(!this.GetPresenter().IsLalapiCardUnlocked(Index));
        }
    }
}
