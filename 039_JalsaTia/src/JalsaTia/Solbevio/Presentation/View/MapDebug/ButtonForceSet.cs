/*
 * Debug button that, when pressed, forces the dice result to its configured number. It writes a
 * static value shared with the dice-roll presenter extension, then asks the panel to highlight
 * only the matching button. Highlighting tints the image full white when selected and grey
 * otherwise.
 */
using UnityEngine;
using CAFU.Core.Presentation.View;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Solbevio.Presentation.View.MapDebug
{
    using Presentation.Presenter;

    [RequireComponent(typeof(Image))]
    public class ButtonForceSet : UIBehaviour, IView
    {
        [SerializeField]
        private int forceNumber;

        [SerializeField]
        private DebugToolPanel debugToolPanel;

        public int ForceNumber => forceNumber;

        public DebugToolPanel DebugToolPanel => debugToolPanel;

        private Image Image => GetComponent<Image>();

        private void Start()
        {
            base.Start();

            // Buttons start dimmed.
            ChangeVisible(false);

            this.OnPointerDownAsObservable()
                .Subscribe(_ =>
                {
                    IDiceRollSendPresenterExtension.ForceDiceNumber = forceNumber;
                    this.DebugToolPanel.OnChangeForceNumber(forceNumber);
                }).AddTo(this);
        }

        public void ChangeVisible(bool flag)
        {
            // The value goes into the RGB channels, not alpha: selected gives (1,1,1), unselected
            // gives (0.5,0.5,0.5), and alpha stays 1.
            var alpha = flag ? 1.0f : 0.5f;
            var color = new Color(alpha, alpha, alpha);
            Image.color = color;
        }

        private void OnEnable()
        {
            // Re-syncs the highlight with the shared forced number whenever the button is enabled
            // again.
            ChangeVisible(IDiceRollSendPresenterExtension.ForceDiceNumber == ForceNumber);
        }
    }
}
