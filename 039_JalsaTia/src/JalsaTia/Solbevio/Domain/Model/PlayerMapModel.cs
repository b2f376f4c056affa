/*
 * Holds players keyed by an int; the dictionary starts empty, never null.
 */
using System.Collections.Generic;
using CAFU.Core.Domain.Model;

namespace JalsaTia.Solbevio.Domain.Model
{
    public class PlayerMapModel : IModel
    {
        public IDictionary<int, PlayerModel> Map { get; set; } = new Dictionary<int, PlayerModel>();
    }
}
