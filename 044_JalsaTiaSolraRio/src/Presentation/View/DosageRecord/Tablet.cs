/*
 * In the dosage-record scene, looks up a tablet model by an Inspector index through the record
 * presenter and shows its sprite on the Image of this GameObject.
 */
using JalsaTia.SolraRio.Domain.Model;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace JalsaTia.SolraRio.Presentation.View.DosageRecord
{
    public class Tablet : UIBehaviour, IView
    {
        [SerializeField] private int index;


        private int Index => index;

        private ITabletModel Model { get; set; }

         
        
        protected override void Start()
        {
            base.Start();
            
            InitializeImage();
        }


        private void InitializeImage()
        {
            // GetPresenter here resolves through this namespace's extension to the DosageRecord
            // Controller's presenter.
            Model = this.GetPresenter().GetTabletModel(Index);

            GetComponent<Image>().sprite = Model.TabletImage;
        }
    }
}
