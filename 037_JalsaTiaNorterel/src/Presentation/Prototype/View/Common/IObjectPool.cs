/*
 * Pool contract: Rent hands out an object, and Return gives it back for reuse.
 */
using UnityEngine;
using UnityEngine.Events;

namespace JalsaTia.Norterel.Presentation.Prototype.View.Common
{
    public interface IObjectPool<TObject>
    {
        TObject Rent();
        void Return(TObject obj);
    }
}

namespace JalsaTia.Norterel.Core { }
