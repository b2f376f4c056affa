/*
 * Shows the selected destination's image and colour on two child objects, one second after Start.
 */
using System;
using JalsaTia.Evreto.Domain.Model;
using JalsaTia.Evreto.Presentation.Presenter;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using CAFU.Core.Presentation.View;

namespace JalsaTia.Evreto.Presentation.View.Pilot
{
    public class Monitor : UIBehaviour, IView
    {
        [SerializeField]
        private GameObject destinationName;
        private GameObject DestinationName => destinationName;
    
        [SerializeField]
        private GameObject destinationColor;
        private GameObject DestinationColor => destinationColor;

        protected override void Start()
        {
            // The timer fires once after one second, so SetDestination runs a single time.
            Observable.Timer(TimeSpan.FromSeconds(1f))
                .Subscribe(SetDestination);
        }

        private void SetDestination(long _)
        {
            // model.Image becomes the name object's sprite and model.Color tints the colour
            // object.
            IDestinationModel model = this.GetPresenter().GetSelectedDestinationModel();
        
            DestinationName.GetComponent<Image>().sprite = model.Image;
            DestinationColor.GetComponent<Image>().color = model.Color;
        }
    }
}
