/*
 * Keeps this component's GameObject alive across scene loads by passing it to Unity's
 * DontDestroyOnLoad in Awake.
 */
#region Namespace
using UnityEngine;
#endregion

namespace JalsaTia.Solbevio.Utility
{
    /// <summary>
    /// シーン遷移時に破棄されないようにする
    /// </summary>
    public class DontDestroyOnLoad : MonoBehaviour
    {
        private void Awake()
        {
            Object.DontDestroyOnLoad(gameObject);
        }
    }
}
