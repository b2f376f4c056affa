/*
 * At Start, tints this object's Image with the presenter's destination colour, which is read only
 * once.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Evreto.Presentation.View.Luggage
{
    /// <summary>
    /// タグのView。
    /// </summary>
    public class Tag : UIBehaviour, IView
    {
        protected override void Start()
        {
            var destinationModel = ViewExtension.GetPresenter(this).GetDestinationModel();
            GetComponent<Image>().color = destinationModel.Color;
        }
    }
}
