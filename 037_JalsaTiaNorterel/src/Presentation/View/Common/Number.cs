using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Norterel.Presentation.View.Common {

    /// <summary>
    /// 数字 / Number
    /// </summary>
    public class Number : UIBehaviour,
            IView {
        /// <summary>
        /// 数字 / Number
        /// </summary>
        [SerializeField]
        List<Sprite> Sprites;

        /// <summary>
        /// 描画をする / Render
        /// </summary>
        /// <param name="number">表示する数字 / Number to display</param>
        public void Render(int number) {
            // The number is used directly as an index into Sprites, so it must be 0 to
            // Sprites.Count - 1; anything outside that throws before the digit is shown.
            GetComponent<Image>().sprite = Sprites[number];
            gameObject.SetActive(true);
        }

        /// <summary>
        /// 非表示にする / Disable
        /// </summary>
        public void Disable() {
            // Deactivating the GameObject hides the digit; Render turns it back on.
            gameObject.SetActive(false);
        }
    }
}
