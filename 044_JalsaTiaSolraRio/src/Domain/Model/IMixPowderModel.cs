/*
 * Settable powder-mixing state: a gauge value and whether mixing is allowed.
 */
using CAFU.Core.Domain.Model;

namespace JalsaTia.SolraRio.Domain.Model
{
    public interface IMixPowderModel:IModel
    {
        float MixGauge {get; set;}
        bool CanMix{ get; set; }
    }
}
