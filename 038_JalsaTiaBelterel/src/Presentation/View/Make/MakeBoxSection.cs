/*
 * Fills a make box with icons. On start it asks the presenter for the models of the serialized
 * MakeType and adds one MakeBoxIcon child from the prefab for each model, in list order, so an
 * empty list leaves the section empty.
 */
using JalsaTia.Belterel.Domain.UseCase;
using UnityEngine;
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Application.Enumerate;
using JalsaTia.Belterel.Domain.UseCase.MakeBox;
using UnityEngine.EventSystems;

namespace JalsaTia.Belterel.Presentation.View.Make
{
    public class MakeBoxSection : UIBehaviour, IView
    {
        private MakeType MakeType => makeType;
        private GameObject PrefabMakeBoxIcon => prefabMakeBoxIcon;

        [SerializeField] MakeType makeType;
        [SerializeField] GameObject prefabMakeBoxIcon;

        protected override void Start()
        {
            base.Start();

            foreach (var model in this.GetPresenter().GetMakeBoxModelList(MakeType))
            {
                transform.AddChildView<MakeBoxIcon, IMakeBoxModel>(PrefabMakeBoxIcon, model);
            }
        }
    }
}
