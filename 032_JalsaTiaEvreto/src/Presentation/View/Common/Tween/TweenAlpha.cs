/*
 * Tween that animates only the alpha channel and keeps each target's existing RGB. Awake looks up
 * a UI Graphic, then a SpriteRenderer or, if there is none, a generic Renderer. OnUpdate writes
 * the alpha to the Graphic and to whichever of the two renderers was found.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Evreto.Presentation.View.Common.Tween
{
    /// <summary>
    /// アルファ値を変化させるTweenクラス
    /// </summary>
    public class TweenAlpha : TweenBase<float>
    {
        private Graphic graphic;
        private SpriteRenderer spriteRenderer;
        private Renderer renderer;

        private void Awake()
        {
            graphic = GetComponent<Graphic>();
            spriteRenderer = GetComponent<SpriteRenderer>();
            // A generic Renderer is looked up only when no SpriteRenderer exists, so a
            // SpriteRenderer is never also driven through its material.
            if (spriteRenderer == null)
            {
                renderer = GetComponent<Renderer>();
            }
        }

        protected override void OnUpdate(float value)
        {
            if (graphic != null)
            {
                var color = graphic.color;
                graphic.color = new Color(color.r, color.g, color.b, value);
            }
            if (spriteRenderer != null)
            {
                var color = spriteRenderer.color;
                spriteRenderer.color = new Color(color.r, color.g, color.b, value);
            }
            else if (renderer != null)
            {
                // In Unity, reading renderer.material gives this renderer its own material
                // instance, so other objects sharing the material keep their alpha.
                var color = renderer.material.color;
                renderer.material.color = new Color(color.r, color.g, color.b, value);
            }
        }
    }
}
