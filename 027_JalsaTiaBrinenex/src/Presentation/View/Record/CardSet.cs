/*
 * On start, shows the presenter's selected word sprite on the serialized illustration image.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using JalsaTia.Brinenex.Presentation.Presenter;
using JalsaTia.Brinenex.Domain.Enumerates;

namespace JalsaTia.Brinenex.Presentation.View.Record {
	public class CardSet : UIBehaviour, IButtonView {
        /// <summary>
        /// The sprite goes to this image's own Image component, so it must be assigned in the
        /// inspector or Start throws.
        /// </summary>
        [SerializeField] UnityEngine.UI.Image wordIllust;
        UnityEngine.UI.Image WordIllust => this.wordIllust;

        protected override void Start() {
            // 自分が表示対象かどうかに関わらず無条件に設定してしまう。
            this.WordIllust.GetComponent<Image>().sprite = this.GetPresenter().SelectedWord().Sprite;
        }
    }
}
