/*
 * Records whether the tutorial was watched; false until set.
 */
using CAFU.Core.Domain.Model;

namespace JalsaTia.Solbevio.Domain.Model
{
    public class TutorialModel : IModel
    {
        public TutorialModel()
        {
        }

        public bool Watched { get; set; }
    }
}
