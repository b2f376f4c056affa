/*
 * Scene controller for the tanker arrival step. After the base start logic runs, it asks the
 * presenter to play the TransportGas music.
 */
using CAFU.Core.Presentation.View;
using CAFU.Music.Presentation.Presenter;
using JalsaTia.Renbevia.Application.Enumerates;
using JalsaTia.Renbevia.Presentation.Presenter;
using UnityEngine;

namespace JalsaTia.Renbevia.Presentation.View.TransportGasTankerArrive
{
    public class Controller : Controller<Controller, TransportGasTankerArrivePresenter, TransportGasTankerArrivePresenter.Factory>
    {

        #region  View Life-Cycle
        
        protected override void OnStart()
        {
            base.OnStart();
            // This call comes after base.OnStart, so the base start logic runs first.
            this.GetPresenter().PlayMusic(MusicName.TransportGas);
        }

        #endregion
    }
}
