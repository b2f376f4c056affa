/*
 * Declares an avatar view that reports the current scene and turns a pointer event into a position
 * vector.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Belterel.Application.Enumerate;
using UnityEngine;
using UnityEngine.EventSystems;

namespace JalsaTia.Belterel.Presentation.View.Component
{
    public interface IAvatarBaseView : IView
    {
        SceneName GetCurrentSceneName();
        Vector3 GetPosition(PointerEventData pointerEventData);
    }
}
