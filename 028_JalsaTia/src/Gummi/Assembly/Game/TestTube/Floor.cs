/*
 * Holds an integer X from the serialized field, editable in the Inspector and readable or writable
 * from code.
 */
using UnityEngine;

namespace JalsaTia.Gummi.Assembly.Game.TestTube
{
    public class Floor : MonoBehaviour
    {
        [SerializeField] private int x;
        public int X
        {
            get
            {
                return x;
            }

            set
            {
                x = value;
            }
        }
    }
}
