/*
 * Reads the destination model from the presenter once, at Start, and shows its name sprite and
 * colour on two serialized child objects. A destination that changes later is not reflected here.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Evreto.Application.Enumerate;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Evreto.Presentation.View.Handling
{
    public class Monitor : UIBehaviour, IButtonView 
    {
        [SerializeField] private GameObject destinationName;
        [SerializeField] private GameObject destinationColor;
        private GameObject DestinationName => destinationName;
        private GameObject DestinationColor => destinationColor;

        protected override void Start()
        {
            IDestinationModel destinationModel = this.GetPresenter().GetDestinationModel();
            this.DestinationName.GetComponent<Image>().sprite = destinationModel.Image;
            this.DestinationColor.GetComponent<Image>().color = destinationModel.Color;

        }
    }
}
