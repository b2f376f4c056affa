/*
 * Gives a UI element its own Unity Canvas so it can be sorted apart from its parent. Prepare adds
 * a Canvas if none is found, then, for a nested canvas, turns on override sorting and takes the
 * size of the parent Rect. A root canvas is left to its CanvasScaler and skips ApplyScale.
 * ApplySorting mirrors the sorting layer and order onto the canvas. CreateRootPanel and
 * CreatePanel build such objects from code: the first under the scene's Root object with its
 * camera, the second under a given parent.
 */
using UnityEngine;
using UnityEngine.UI;
using zennovik_ui_image;
using ZennoVik.Libraries;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using umm;

namespace ZennoVik.Assemblies.Core
{
	public class Panel : Rect
	{
        #region Const

        /// <summary>キャンバスの基準解像度 横</summary>
        private const string I18N_KEY_REFERENCE_RESOLUTION_X = "DEFAULT_REFERENCE_RESOLUTION_X";
        /// <summary>キャンバスの基準解像度 縦</summary>
        private const string I18N_KEY_REFERENCE_RESOLUTION_Y = "DEFAULT_REFERENCE_RESOLUTION_Y";

        #endregion

        #region Private variables

        protected Canvas _canvas = null;

        #endregion

        #region Public properties

        public override string sortingLayerName
        {
            get
            {
                // An empty layer or "Inherit" is changed to "Default" by writing the backing field
                // before the base getter runs, so the canvas is given a concrete layer name.
                if ( string.IsNullOrEmpty(_sortingLayerName) 
                 || "Inherit" == _sortingLayerName
                )
                {
                    _sortingLayerName = "Default";
                }

                return base.sortingLayerName;
            }
            set
            {
                base.sortingLayerName = value;
            }
        }

		public virtual Canvas canvas
		{
			get
			{
				// The lookup is cached; assigning null through the setter makes the next read look
				// up the Canvas component again.
				if( null == _canvas)
				{
					_canvas	= this.gameObject.GetComponent<Canvas>();
				}
				return _canvas;
			}
			set
			{
				if(_canvas != value)
				{
					_canvas = value;
				}
			}
        }
        #endregion


        /// <summary>準備処理.
        /// 
        /// </summary>
		public override void Prepare()
		{
			base.Prepare();

			onPrepareDelegateList.Add(() =>
            {
                // The return value of AddCanvas is dropped; the next step finds the new component
                // through the canvas getter, because _canvas is still null at that point.
                if ( null == this.canvas
                )
                {
                    this.AddCanvas();
                }

                return true;
            });

            onPrepareDelegateList.Add(() =>
            {
                if (null == canvas)
                {
                    return false;
                }

                // Only nested canvases are changed. Override sorting is switched on once, and the
                // local position is reset to zero at that same moment; the size copy runs on each
                // call for a nested canvas with a Rect parent.
                if (!canvas.isRootCanvas)
                {
                    if (!canvas.overrideSorting)
                    {
                        canvas.overrideSorting = true;
                        this.gameObject.transform.localPosition = Vector3.zero;
                    }

                    // 親のサイズを取得する
                    if (this.HasParent<Rect>())
                    {
                        var parentRect = this.GetParent<Rect>();
                        size = parentRect.size;
                    }
                }

                return true;
            });
        }

        /// <summary>
        /// Canvasを作る
        /// </summary>
        public static GameObject CreateRootPanel()
        {
            // Root must exist; its Camera child becomes the canvas camera and the new canvas
            // becomes its child.
            if (null == UnityEngine.GameObject.Find("Root"))
            {
                throw new ZennoVikException("Could not find GameObject named 'Root'.");
            }

            // GameObjectを作る
            var obj = new UnityEngine.GameObject("Canvas");

            // Panel
            var panel = obj.AddComponent<Panel>();
            panel.sortingLayerName = "Default";

            // ScreenSpace - Camera
            var canvas = obj.AddComponent<UnityEngine.Canvas>();
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            canvas.worldCamera = UnityEngine.GameObject.Find("Root/Camera").GetComponent<Camera>();
            canvas.planeDistance = 500.0f;

            // Stretch(Resolution) - Height
            var scaler = obj.AddComponent<UnityEngine.UI.CanvasScaler>();
            scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
            // The reference size is read through I18N.GetInt with 1536 and 2272 passed alongside
            // the keys. MatchWidthOrHeight is left at its default weight.
            scaler.referenceResolution = new Vector2(
                I18N.GetInt(I18N_KEY_REFERENCE_RESOLUTION_X, 1536),
                I18N.GetInt(I18N_KEY_REFERENCE_RESOLUTION_Y, 2272)
            );
            scaler.screenMatchMode = CanvasScaler.ScreenMatchMode.MatchWidthOrHeight;
            scaler.referencePixelsPerUnit = 100.0f;

			obj.transform.SetParent(UnityEngine.GameObject.Find("Root").transform);

            return obj;
        }

		/// <summary>
		/// Panelを作る(親のカメラが必要)
		/// </summary>
		public static GameObject CreatePanel(GameObject parent, string sortingLayerName, int sortingOrder = 0)
        {
            // GameObjectを作る
            var obj = new UnityEngine.GameObject(string.Format("Canvas{0}", sortingLayerName));

            // Panel
            var panel = obj.AddComponent<Panel>();
			// The backing fields are set directly, and the canvas gets the same layer and order
			// with override sorting on, so panel and canvas agree before any Prepare runs.
			panel._sortingLayerName = sortingLayerName;
            panel._sortingOrder		= sortingOrder;

            // ScreenSpace - Camera
            var canvas = obj.AddComponent<UnityEngine.Canvas>();
            canvas.overrideSorting	= true;
            canvas.sortingLayerName = sortingLayerName;
            canvas.sortingOrder		= sortingOrder;

			obj.transform.SetParent(parent.transform);

            return obj;
        }


        #region protected

		/// <summary>ソートオーダーを変更.
		/// canvasに適応させる
		/// </summary>
        protected override internal void ApplySorting()
		{
            // The canvas takes the values first, then the base class applies its own sorting.
            if (null != canvas)
            {
                canvas.sortingLayerName = sortingLayerName;
                canvas.sortingOrder = sortingOrder;
            }

            base.ApplySorting();
		}

        protected override internal void ApplyScale()
        {
            // A root canvas is skipped because its scale comes from the CanvasScaler set up in
            // CreateRootPanel; only nested canvases take the base scaling.
            if (null != canvas
             && !canvas.isRootCanvas
            )
            {
                base.ApplyScale();
            }
        }

        /// <summary>
        /// Canvasコンポーネントを取得し無ければアタッチし表示プロパティを変更する
        /// </summary>
		protected Canvas AddCanvas()
        {
            // Whatever canvas comes back gets override sorting and the panel's current layer and
            // order, so a Canvas that was already attached is brought in line as well.
            var canvas = this.gameObject.AddComponentOnce< Canvas >();

            canvas.overrideSorting = true;
            canvas.sortingLayerName = this.sortingLayerName;
            canvas.sortingOrder = this.sortingOrder;

            return canvas;
        }

        #endregion
    }
}
