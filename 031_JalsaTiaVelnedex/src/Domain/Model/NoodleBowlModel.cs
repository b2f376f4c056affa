/*
 * Holds a noodle bowl's type and selection flag; Reload clears only the flag and leaves the type
 * as assigned.
 */
using JalsaTia.Velnedex.Data.Entity;
using JalsaTia.Velnedex.Domain.Enumerates;

using CAFU.Core.Domain.Model;

using UnityEngine;

namespace JalsaTia.Velnedex.Domain.Model
{
    public class NoodleBowlModel : INoodleBowlModel
    {
        public NoodleBowlType Type { get; set; }
        public bool Selected { get; set; }

        public void Reload()
        {
            Selected = false;
        }
    }

}
