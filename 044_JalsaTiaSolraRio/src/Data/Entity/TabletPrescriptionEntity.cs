/*
 * Scriptable-object setting asset that stores a single integer drug count.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.SolraRio.Data.Entity
{
    public class TabletPrescriptionEntity : ScriptableObjectGenericEntity
    {
        [SerializeField]
        public int DrugCount;
    }
}
