/*
 * Tween that sets the whole color, alpha included, on the UI Graphic and on either the
 * SpriteRenderer or the fallback Renderer that Awake found on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Evreto.Presentation.View.Common.Tween
{
    /// <summary>
    /// Tweenで変更できる色
    /// </summary>
    public class TweenColor : TweenBase<Color>
    {
        private Graphic graphic;
        private SpriteRenderer spriteRenderer;
        private Renderer renderer;

        private void Awake()
        {
            graphic = GetComponent<Graphic>();
            spriteRenderer = GetComponent<SpriteRenderer>();
            if (spriteRenderer == null)
            {
                renderer = GetComponent<Renderer>();
            }
        }

        /// <summary>
        /// Unlike TweenAlpha, each step overwrites the whole color, so both RGB and alpha come from
        /// the tweened value. For a plain Renderer the color is set on its instance material.
        /// </summary>
        protected override void OnUpdate(Color value)
        {
            if (graphic != null)
            {
                graphic.color = value;
            }
            if (spriteRenderer != null)
            {
                spriteRenderer.color = value;
            }
            else if (renderer != null)
            {
                renderer.material.color = value;
            }
        }
    }
}
