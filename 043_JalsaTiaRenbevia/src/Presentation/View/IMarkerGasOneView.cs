using CAFU.Core.Presentation.View;

namespace JalsaTia.Renbevia.Presentation.View
{
    /// <summary>A gas tank name marker whose Animator plays Show and Idle.</summary>
    public interface IMarkerGasOneView : IView
    {
    }
}
