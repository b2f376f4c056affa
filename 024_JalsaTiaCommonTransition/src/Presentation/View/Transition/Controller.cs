using CAFU.Core.Presentation.View;
using JalsaTia.Common.Transition.Presentation.Presenter;

namespace JalsaTia.Common.Transition.Presentation.View.Transition
{
    /// <summary>
    /// Viewとの橋渡しとなるクラス
    /// </summary>
    public class Controller : Controller<Controller, TransitionPresenter, TransitionPresenter.Factory>
    {
    }
}
