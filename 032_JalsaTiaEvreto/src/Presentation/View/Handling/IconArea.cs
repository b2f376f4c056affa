/*
 * Sets the icon area's anchored y to a fixed value for each direction: 440 up, 390 down, 420
 * right, with x kept. Because the values are absolute, the calls can be repeated or mixed without
 * drift.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Evreto.Presentation.View.Handling
{
    public class IconArea : UIBehaviour,IButtonView 
    {
        public void SetUp()
        {
            var r = GetComponent<RectTransform>();
            var item = r.anchoredPosition;
            item.y = 440f;
            r.anchoredPosition = item;
        }

        public void SetDown()
        {
            var r = GetComponent<RectTransform>();
            var item = r.anchoredPosition;
            item.y = 390f;
            r.anchoredPosition = item;
        }

        public void SetRight()
        {
            var r = GetComponent<RectTransform>();
            var item = r.anchoredPosition;
            item.y = 420f;
            r.anchoredPosition = item;
        }
    }
}
