/*
 * Toggle button for the debug tools: each press flips its label between ON and OFF and shows or
 * hides the debug panel. Turning it OFF sets the shared forced dice number to -1.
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

    public class ButtonOnOff : UIBehaviour, IView
    {
        [SerializeField]
        private Text text;

        [SerializeField]
        private GameObject debugPanelGO;

        private Text Text => text;

        private GameObject DebugPanelGO => debugPanelGO;

        protected void Start()
        {
            base.Start();

            Text.text = "OFF";

            this.OnPointerDownAsObservable()
                .Subscribe(_ =>
                {
                    Text.text = Text.text == "ON" ? "OFF" : "ON";
                    // Only the OFF transition clears the forced number; turning ON keeps whatever
                    // was set before.
                    if (Text.text == "OFF")
                    {
                        IDiceRollSendPresenterExtension.ForceDiceNumber = -1;
                    }
                    DebugPanelGO.SetActive(!DebugPanelGO.activeSelf);
                }).AddTo(this);
        }
    }
}
