/*
 * Shows the destination on the monitor. At Start it reads the presenter's destination model once,
 * putting its image on the name object and its colour on the colour object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;
using JalsaTia.Evreto.Domain.Model;

namespace JalsaTia.Evreto.Presentation.View.Luggage
{
    /// <summary>
    /// モニターのView。
    /// </summary>
    public class Monitor : UIBehaviour, IView
    {
        [SerializeField]
        private GameObject destinationName;

        [SerializeField]
        private GameObject destinationColor;

        /// <summary>
        /// 行先の名称。
        /// </summary>
        private GameObject DestinationName => destinationName;

        /// <summary>
        /// 行先の色。
        /// </summary>
        private GameObject DestinationColor => destinationColor;

        /// <summary>
        /// Both serialized objects need an Image component. Later changes to the destination model
        /// are not picked up.
        /// </summary>
        protected override void Start()
        {
            var destinationModel = ViewExtension.GetPresenter(this).GetDestinationModel();
            DestinationName.GetComponent<Image>().sprite = destinationModel.Image;
            DestinationColor.GetComponent<Image>().color = destinationModel.Color;
        }
    }
}
