/*
 * Holds the same state as WashHairModel: a float drag gauge that starts at 0 and a CanDrag flag
 * that starts false.
 */
using CAFU.Core.Domain.Model;

namespace JalsaTia.Torvivan.Domain.Model
{
    public class WashHandsModel : IWashHandsModel
    {
        public WashHandsModel()
        {
            this.DragGauge = 0f;
            this.CanDrag = false;
        }

        public float DragGauge { get; set; }

        public bool CanDrag { get; set; }
    }
}
