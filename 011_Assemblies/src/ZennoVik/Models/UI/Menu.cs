/*
 * Singleton component holding an inspector-serialized start index; its setter writes only when the
 * new value differs and makes no range check.
 */
using UnityEngine;

using ZennoVik.Libraries;

namespace ZennoVik.Models.UI
{
    public class Menu : SingletonMonoBehaviour <Menu>
    {
        [SerializeField]
        int _startIndex;
        public int startIndex
        {
            get { return _startIndex; }
            set 
            { 
                if (this._startIndex != value)
                {
                    this._startIndex = value;
                }
            }
        }
    }
}
