/*
 * Model exposing only which of the two powder colours it holds.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.SolraRio.Domain.Enumerates;

namespace JalsaTia.SolraRio.Domain.Model
{
	public interface IPowderModel:IModel
    {
        PowderType PowderType { get; }
    }
}
