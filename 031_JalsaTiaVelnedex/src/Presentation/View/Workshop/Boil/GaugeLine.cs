/*
 * Places a horizontal marker on the boil gauge for the NoodleBoilState chosen in Type, using that
 * state's wait time from Constants.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Velnedex.Domain.Constants;
using JalsaTia.Velnedex.Domain.Enumerates;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Velnedex.Presentation.View.Workshop.Boil
{
    /// <summary>ゲージのクリア目安を表示するクラス</summary>
    public class GaugeLine : UIBehaviour, IView
    {
        /// <summary>
        /// Cast to int to index NOODLE_BOIL_STATE_WAIT_SECOND, so its value must be a valid index
        /// into that array.
        /// </summary>
        [SerializeField] private NoodleBoilState Type;

        protected override void Start()
        {
            base.Start();

            const float height_red_line = 72.0f;
            var ypos_locate_line = (
                    ((Constants.TIMER_START_SECOND - Constants.NOODLE_BOIL_STATE_WAIT_SECOND[(int)this.Type]) - 2.0f)
                    / Constants.TIMER_START_SECOND
                ) * (height_red_line * 12.5f);
            var rectTransform = GetComponent<RectTransform>();
            rectTransform.sizeDelta = new Vector2(rectTransform.sizeDelta.x, height_red_line);
            rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, ypos_locate_line + (height_red_line * 1.5f)); // 1.5f はScrollViewの座標を基準に移動した分
        }
    }
}
