/*
 * Exposes the input module's protected per-pointer event data. It returns the entry for the
 * requested pointer ID, otherwise whichever entry the dictionary enumerates first, or null when no
 * pointer has been recorded.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace ZennoVik.UnityEngineExtensions.EventSystems
{
    [AddComponentMenu("Event/Accessible Standalone Input Module")]
    public class AccessibleStandaloneInputModule : StandaloneInputModule
    {
        public PointerEventData GetCurrentPointerEventData(int pointerId = kMouseLeftId)
        {
            if (m_PointerData.ContainsKey(pointerId))
                return m_PointerData[pointerId];
            
            foreach (var kvp in m_PointerData)
                return kvp.Value;
            
            return null;
        }
    }
}
