/*
 * Shows the selected word's illustration: Start calls Render once, which copies the presenter's
 * selected word sprite into the Image on the assigned object, so later selection changes are not
 * picked up.
 */
#pragma warning disable 1591

namespace JalsaTia.Brinenex.Presentation.View.GameTheme
{
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;

	public class CardSet : UIBehaviour, CAFU.Core.Presentation.View.IView
	{
        #region Editor

        [SerializeField]
        private GameObject wordIllust = default;

        private GameObject WordIllust { get { return this.wordIllust; } }

        #endregion

        #region MonoBehaviour

        protected override void Start()
        {

            this.Render();

        }

        #endregion

        private void Render()
        {
            this.WordIllust.GetComponent<Image>().sprite = this.GetPresenter().GetSelectedWordSprite();
        }
    }
}
