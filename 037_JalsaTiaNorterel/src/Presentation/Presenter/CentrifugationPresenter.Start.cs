using CAFU.Timer.Presentation.Presenter;
using JalsaTia.Norterel.Application;

namespace JalsaTia.Norterel.Presentation.Presenter
{
    public partial class CentrifugationPresenter
    {
        /// <summary>
        /// Starts the timed round once the Show timeline ends; the Controller calls Finish when the
        /// timer runs out.
        /// </summary>
        void Start()
        {
            this.StartTimer(Constants.Centrifugation.StageTime);
        }
    }
}
