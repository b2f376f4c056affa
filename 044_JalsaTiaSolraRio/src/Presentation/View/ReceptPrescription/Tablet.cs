/*
 * Prescription-scene tablet icon that takes its sprite at Start from the presenter's tablet model
 * at the inspector-set index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CAFU.Core.Presentation.View;
using JalsaTia.SolraRio.Domain.Enumerates;
using JalsaTia.SolraRio.Domain.Model;

namespace JalsaTia.SolraRio.Presentation.View.ReceptPrescription
{
	public class Tablet : UIBehaviour,
        IView
	{
		[SerializeField]int index;
        int Index{ get{ return index; } }
        ITabletModel model;
        ITabletModel Model { get { return model; } }

		protected override void Start()
		{
			base.Start();
			InitializeImage();
		}

        void InitializeImage()
		{
            model = this.GetPresenter().GetTabletModel(Index);

            // Needs an Image component on the same GameObject, and the model must be fetched
            // first.
            GetComponent<Image>().sprite = Model.TabletImage;
		}
	}
}
