/*
 * Marks an object on the book-word screen as a button view; its Start does nothing.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine.EventSystems;

namespace Presentation.View.BookWord
{
    public class ChoiceWord : UIBehaviour, IButtonView, IView
    {
        protected override void Start()
        {
        }
    }
}
