/*
 * Shows one tablet picture in the dosage scene by fetching a tablet model by an Inspector index
 * from the presenter and placing its sprite on this GameObject's Image.
 */
using JalsaTia.SolraRio.Domain.Model;
using JalsaTia.SolraRio.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace JalsaTia.SolraRio.Presentation.View.Dosage
{
    public class Tablet : UIBehaviour,IView
    {
        /// <summary>
        /// The position passed to GetTabletModel; its valid range depends on the presenter.
        /// </summary>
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
            Model = this.GetPresenter().GetTabletModel(Index);

            // An Image component is required on the same GameObject.
            GetComponent<Image>().sprite = Model.TabletImage;
        }
        
    }
}
