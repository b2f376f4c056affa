/*
 * Sets up the how-to panel once at start: it shows the picture for the presenter's chosen dosage
 * and picks one of two object pairs depending on the dosage form. The Ointment form uses the
 * ointment pair, and every other form uses the default pair.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace JalsaTia.SolraRio.Presentation.View.Dosage
{
    public class HowToSet : UIBehaviour,IView
    {
        [SerializeField] private Image image;
        
        [SerializeField] private GameObject defaultObject;

        [SerializeField] private GameObject defaultFocusObject;
        
        [SerializeField] private GameObject ointmentObject;

        [SerializeField] private GameObject ointmentFocusObject;


        private Image Image => image;

        private GameObject DefaultObject => defaultObject;
        
        private GameObject DefaultFocusObject => defaultFocusObject;
        
        private GameObject OintmentObject => ointmentObject;
        
        private GameObject OintmentFocusObject => ointmentFocusObject;


        protected override void Start()
        {
            base.Start();

            ConfigureImage();
            ConfigureObjects();
        }


        private void ConfigureImage()
        {
            var dosagePresenter = this.GetPresenter();
            
            // Reads the chosen DosageType from the presenter, then uses it to look up that
            // dosage's model and copies the model's DosageImage into the Image.
            Image.sprite = dosagePresenter.GetDosageModel(dosagePresenter.DosageType).DosageImage;
        }

        private void ConfigureObjects()
        {
            // isDefault is true for every form except Ointment. Tablet, for example, shows the
            // default pair and hides the ointment pair; Ointment does the reverse, so exactly one
            // pair is visible.
            var isDefault = this.GetPresenter().DosageFormType != Domain.Enumerates.DosageFormType.Ointment;
            
            DefaultObject.SetActive(isDefault);
            DefaultFocusObject.SetActive(isDefault);
            OintmentObject.SetActive(!isDefault);
            OintmentFocusObject.SetActive(!isDefault);
        }
        
    }
}
