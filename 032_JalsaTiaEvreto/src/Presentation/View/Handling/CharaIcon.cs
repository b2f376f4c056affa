/*
 * Tints the character icon's Image and orients it for three directions by rotating it about Z.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Evreto.Presentation.View.Handling
{
    public class CharaIcon : UIBehaviour, IButtonView
    {
        public void SetColor(Color color)
        {
            this.GetComponent<Image>().color = color;
        }

        /// <summary>
        /// Up is the unrotated default, so nothing changes.
        /// </summary>
        public void SetUp()
        {
            
        }

        public void SetDown()
        {
            // Rotate adds to the current rotation, so calling this twice brings the icon back to
            // its start.
            this.transform.Rotate(new Vector3(0f, 0f, 180f));
        }

        public void SetRight()
        {
            this.transform.Rotate(new Vector3(0f, 0f, -90f));
            var r = this.GetComponent<RectTransform>();
            // Sets the size after the -90° turn to 197×220.
            r.sizeDelta = new Vector2(197f, 220f);
        }
    }
}
