// Stand-in for Unity's UnityEngine.EventSystems.EventSystem; RaycastAll plays the scene's raycasters from the UI's rectangles.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Nothing here calls the input module's Process each frame, as Unity's event system does.
    /// </summary>
    public class EventSystem : UIBehaviour
    {
        static EventSystem s_Current;
        public static EventSystem current { get => s_Current; set => s_Current = value; }

        public GameObject firstSelectedGameObject;
        public bool sendNavigationEvents = true;
        public int pixelDragThreshold = 10;
        public GameObject currentSelectedGameObject { get; private set; }
        public bool alreadySelecting { get; private set; }
        /// <summary>
        /// Always true here; Unity's reports whether the application has focus.
        /// </summary>
        public bool isFocused => true;
        public BaseInputModule currentInputModule => GetComponent<BaseInputModule>();

        protected override void OnEnable() { base.OnEnable(); if (s_Current == null) s_Current = this; }
        protected override void OnDisable() { if (s_Current == this) s_Current = null; base.OnDisable(); }

        public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData(this));

        public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
        {
            // A nested call returns silently here; Unity also logs an error for it.
            if (alreadySelecting || selected == currentSelectedGameObject) return;
            alreadySelecting = true;
            ExecuteEvents.Execute(currentSelectedGameObject, pointer, ExecuteEvents.deselectHandler);
            currentSelectedGameObject = selected;
            ExecuteEvents.Execute(currentSelectedGameObject, pointer, ExecuteEvents.selectHandler);
            alreadySelecting = false;
        }

        /// <summary>
        /// Both overloads always give false here; Unity's ask the current input module.
        /// </summary>
        public bool IsPointerOverGameObject() => false;
        public bool IsPointerOverGameObject(int pointerId) => false;

        // As the scene's raycasters: each active Graphic with raycastTarget whose rectangle on the screen holds the
        // pointer, topmost first: its canvas's sortingOrder, then the later drawn (sorting layers are not set up here).
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            var hits = new List<(Graphic graphic, Canvas canvas, int drawn)>();
            foreach (var root in FindObjectsOfType<Canvas>().Where(c => c.isRootCanvas))
            {
                var cam = root.renderMode == RenderMode.ScreenSpaceOverlay ? null : root.worldCamera;
                var graphics = root.GetComponentsInChildren<Graphic>();
                for (var i = 0; i < graphics.Length; i++)
                {
                    var g = graphics[i];
                    if (!g.raycastTarget || !g.Raycast(eventData.position, cam)
                        || !RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, eventData.position, cam)) continue;
                    var canvas = g.GetComponentsInParent<Canvas>().First(c => c.overrideSorting || c.isRootCanvas);
                    hits.Add((g, canvas, i));
                }
            }
            foreach (var hit in hits.OrderByDescending(h => h.canvas.sortingOrder).ThenByDescending(h => h.drawn))
                raycastResults.Add(new RaycastResult
                {
                    gameObject = hit.graphic.gameObject, index = raycastResults.Count, depth = hit.drawn,
                    sortingOrder = hit.canvas.sortingOrder, screenPosition = eventData.position,
                });
        }
    }
}
