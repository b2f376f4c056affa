using CAFU.Routing.Presentation.View.Launcher;
using JalsaTia.PribeTia.Application.Enumerate;

namespace JalsaTia.PribeTia.Presentation.View.Launcher
{
    /// <summary>
    /// ランチャービューのコントローラー
    /// </summary>
    public class Controller : Controller<SceneName>
    {
        // NOTE: オーバーライド時はbase.OnStart()を先頭で呼ぶ
    }
}
