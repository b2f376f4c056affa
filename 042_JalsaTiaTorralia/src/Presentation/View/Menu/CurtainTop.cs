/*
 * Sets a top curtain Image's color from the stage curtain presenter, using a serialized index,
 * once at Start.
 */
using System;
using CAFU.Core.Presentation.View;
using JalsaTia.Torralia.Presentation.Presenter.Component;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JalsaTia.Torralia.Presentation.View.Menu
{
    [RequireComponent(typeof(Image))]
    public class CurtainTop : UIBehaviour, IView
    {
        /// <summary>
        /// Set in the inspector. The presenter uses it to choose this piece's color.
        /// </summary>
        [SerializeField]
        private int index;

        private int Index => index;

        protected override void Start()
        {
            base.Start();
            Initialize();
        }

        private void Initialize()
        {
            var image = GetComponent<Image>();
            // Passes Index so each top curtain piece can receive its own color.
            image.color = this.GetPresenter<IStageCurtainPresenter>().GetCurtainTopColor(Index);
        }
    }
}
