/*
 * Names a SceneName in the public, mutable Scene field, set by the constructor.
 */
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    public class MasuAttributePopup : IMasuAttribute
    {
        public SceneName Scene;

        public MasuAttributePopup(SceneName sceneName)
        {
            Scene = sceneName;
        }
    }
}
