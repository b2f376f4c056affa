using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Torvivan.Domain.Enumerates;
using JalsaTia.Torvivan.Presentation.Presenter;
using UnityEngine.EventSystems;
using UnityEngine.Playables;
using EventActivator = UnityModule.EventActivator;

namespace JalsaTia.Torvivan.Presentation.View.Menu
{
    // ---

    public class ButtonPlay : UIBehaviour, IButtonView
    {
        // ---

        protected override void Start()
        {
            // Wait keeps the button idle until the code behind it lets it go.
            base.Start();

            // ---

            this.Wait();
        }

        // ---
    }

    // ---
}
