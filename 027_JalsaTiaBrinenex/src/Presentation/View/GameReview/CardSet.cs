/*
 * Shows the selected word's sprite on the referenced illustration Image when the review card set
 * starts.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Utility;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FirebaseAnalytics = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>;

namespace JalsaTia.Brinenex.Presentation.View.GameReview
{
    /// <summary>
    /// GameReview カードセット
    /// </summary>
    public class CardSet : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Inspector reference to the Image that receives the word sprite. It can be any Image, not
        /// only one on this object.
        /// </summary>
        [SerializeField]
        Image wordIllust = default;

        Image WordIllust => wordIllust;
        
        protected override void Start()
        {
            WordIllust.GetComponent<Image>().sprite = this.GetPresenter().SelectedWord().Sprite;
        }
    }
}
