/*
 * Forwards every value change of the nearest parent ScrollRect, as its normalized Vector2
 * position, to the presenter's OnScrollPavilions.
 */
using UnityEngine;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using JalsaTia.Top.Presentation.View.Main;

namespace JalsaTia.Top.Presentation.View.Main
{
    public class PavilionScrollReceiver : MonoBehaviour, IView
    {
        void Start()
        {
            GetComponentInParent<ScrollRect>().onValueChanged.AddListener(this.GetPresenter().OnScrollPavilions);
        }
    }
}
