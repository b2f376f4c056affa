/*
 * Displays the selected word's illustration by copying its sprite into this object's Image once at
 * Start. Later changes to the selection are not reflected.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Brinenex.Utility;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FirebaseAnalytics = JalsaTia.Common.FirebaseAnalytics.Utility.FirebaseAnalytics<JalsaTia.Brinenex.Utility.FirebaseAnalytics>;


namespace JalsaTia.Brinenex.Presentation.View.GameClassroom
{
    /// <summary>
    /// GameClassroom 単語イラスト
    /// </summary>
    public class WordIllust : UIBehaviour, IButtonView
    {
        protected override void Start()
        {
            GetComponent<Image>().sprite = this.GetPresenter().GetSelectedWordModel().Sprite;
        }
    }
}
