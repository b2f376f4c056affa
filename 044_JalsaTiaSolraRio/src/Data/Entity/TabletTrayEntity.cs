/*
 * Scriptable-object settings asset for the tablet tray: a tray count plus the sound effects for
 * correct and incorrect results.
 */
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.SolraRio.Data.Entity
{
    public class TabletTrayEntity : ScriptableObjectGenericEntity
    {
        [SerializeField]
        public int TrayCount;

        /// <summary>
        /// These are public, writable fields, so any holder of the asset can change them at run
        /// time.
        /// </summary>
        [SerializeField]
        public AudioClip CorrectSE;

        [SerializeField]
        public AudioClip IncorrectSE;
    }
}
