/*
 * Holds one settable gauge value that starts at zero.
 */
using CAFU.Core.Domain.Model;

namespace JalsaTia.Belterel.Domain.UseCase
{
    public class LotionModel : ILotionModel
    {
        public LotionModel()
        {
            ApplyGauge = 0.0f;
        }

        public float ApplyGauge { get; set; }
    }
}
