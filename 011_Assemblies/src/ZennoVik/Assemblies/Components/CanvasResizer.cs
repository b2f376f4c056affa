/*
 * Adjusts the CanvasScaler on the object at Root/Canvas so the UI reference resolution suits the
 * current screen shape. Prepare registers two delegates that Base.Start polls in order. The first
 * looks up the canvas object and its Canvas and CanvasScaler, and the second returns false each
 * frame until all three are set, then calls ResizeCanvas. ResizeCanvas compares the screen's
 * height/width ratio with the default ratio and picks a reference resolution and a width-or-height
 * match value.
 */
using UnityEngine;
using UnityEngine.UI;



namespace ZennoVik.Assemblies.Components
{
    public class CanvasResizer : Base
    {
        private const string L10N_KEY_CANVAS_SIZE_LONG_SIDE = "CanvasSizeLongSide";
        private const string L10N_KEY_CANVAS_SIZE_SHORT_SIDE = "CanvasSizeShortSide";

        /// <summary>
        /// The default reference is 2272x1536, which gives DEFAULT_ASPECT_RATIO = 1536 / 2272 ≈
        /// 0.676 (height over width).
        /// </summary>
        private static readonly Vector2 DEFAULT_REFERENCE_RESOLUTION = new Vector2(2272f, 1536f);
        private static readonly Vector2 MINIMUM_RESOLUTION = new Vector2(2048f, 1278f);
        private static readonly Vector2 MAXIMUM_RESOLUTION = new Vector2(2768f, 1536f);

        private static float DEFAULT_ASPECT_RATIO => DEFAULT_REFERENCE_RESOLUTION.y / DEFAULT_REFERENCE_RESOLUTION.x;

        /// <summary>
        /// Slack added to a computed side before comparing it with the minimum, so a side that
        /// falls up to 10 short of the minimum still keeps the default reference.
        /// </summary>
        private const float CALCULATE_RESOLUTION_BUFFER = 10f;

        private GameObject _goCanvas = null;
        private Canvas _canvas = null;
        private CanvasScaler _canvasScaler = null;
        /// <summary>
        /// The last reference resolution written by ResizeCanvas; it starts at zero so the first
        /// resize is not skipped.
        /// </summary>
        private Vector2 _cachedReferenceResolution = Vector2.zero;

        public GameObject goCanvas
        {
            get
            {
                return _goCanvas;
            }
            set
            {
                if (_goCanvas != value)
                {
                    _goCanvas = value;
                }
            }
        }

        public Canvas canvas
        {
            get
            {
                return _canvas;
            }
            set
            {
                if (_canvas != value)
                {
                    _canvas = value;
                }
            }
        }

        public CanvasScaler canvasScaler
        {
            get
            {
                return _canvasScaler;
            }
            set
            {
                if (_canvasScaler != value)
                {
                    _canvasScaler = value;
                }
            }
        }

        public Vector2 cachedReferenceResolution
        {
            get
            {
                return _cachedReferenceResolution;
            }
            set
            {
                if (_cachedReferenceResolution != value)
                {
                    _cachedReferenceResolution = value;
                }
            }
        }

        public override void Prepare()
        {
            base.Prepare();

            // Prepare runs before Base.Start walks onPrepareDelegateList, so both delegates added
            // here are polled in this order.
            onPrepareDelegateList.Add(() =>
            {
                InitializeCanvasComponents();
                return true;
            });

            // Returning false makes Start call this again next frame; the lookup itself runs only
            // in the first delegate, which has already returned true.
            onPrepareDelegateList.Add(() =>
            {
                if (null == goCanvas || null == canvas || null == canvasScaler)
                {
                    return false;
                }

                ResizeCanvas();

                return true;
            });
        }

        private void InitializeCanvasComponents()
        {
            goCanvas = GameObject.Find(@"Root/Canvas");
            if (null != goCanvas)
            {
                canvas = goCanvas.GetComponent<Canvas>();
                canvasScaler = goCanvas.GetComponent<CanvasScaler>();
            }
        }

        private void ResizeCanvas()
        {
            // Skips the work when the scaler still holds the value this method last wrote.
            if(cachedReferenceResolution == canvasScaler.referenceResolution)
            {
                return;
            }
            
            Vector2 origin = new Vector2(Screen.width, Screen.height);
            float currentAspectRatio = origin.y / origin.x;

            Vector2 referenceResolution = DEFAULT_REFERENCE_RESOLUTION;

            // x is the width the screen would have at the default height (1536·W/H), and y is the
            // height at the default width (2272·H/W). For example, 1920x1080 gives (2730.7, 1278).
            Vector2 calculatedResolution = new Vector2((DEFAULT_REFERENCE_RESOLUTION.y * Screen.width / Screen.height), DEFAULT_REFERENCE_RESOLUTION.x * Screen.height / Screen.width);
            

            float matchWidthOrHeight;
            // Screen relatively taller than the default: 1024x768 gives ratio 0.75 and x 2048, and
            // 2048 + 10 > 2048 keeps the default reference with height matched (1). 768x1024 gives
            // x 1152, so the else branch matches width (0) with reference (2272, 3029.3).
            if (currentAspectRatio > DEFAULT_ASPECT_RATIO)
            {
                if (calculatedResolution.x + CALCULATE_RESOLUTION_BUFFER > MINIMUM_RESOLUTION.x)
                {
                    matchWidthOrHeight = 1f;
                }
                else if (calculatedResolution.x > MAXIMUM_RESOLUTION.x)
                {
                    matchWidthOrHeight = 1f;
                    referenceResolution = new Vector2(MAXIMUM_RESOLUTION.x, MAXIMUM_RESOLUTION.y);
                }
                else
                {
                    matchWidthOrHeight = 0f;
                    referenceResolution = new Vector2(referenceResolution.x, calculatedResolution.y);
                }
            }
            else
            {
                // Screen relatively wider: 1920x1080 gives y 1278 and 1288 > 1278, so width is
                // matched with the default reference. 2340x1080 gives y 1048.6 and x 3328 > 2768,
                // so the reference becomes 2768x1536. 1800x1000 gives y 1262.2 and x 2764.8, which
                // reaches the last branch with reference (2764.8, 1536) and height matched.
                if (calculatedResolution.y + CALCULATE_RESOLUTION_BUFFER > MINIMUM_RESOLUTION.y)
                {
                    matchWidthOrHeight = 0f;
                }
                else if (calculatedResolution.x > MAXIMUM_RESOLUTION.x)
                {
                    matchWidthOrHeight = 0f;
                    referenceResolution = new Vector2(MAXIMUM_RESOLUTION.x, MAXIMUM_RESOLUTION.y);
                }
                else
                {
                    matchWidthOrHeight = 1f;
                    referenceResolution = new Vector2(calculatedResolution.x, referenceResolution.y);
                }
            }

            // In CanvasScaler, matchWidthOrHeight 0 scales by width and 1 by height; the written
            // reference is cached for the guard at the top.
            canvasScaler.referenceResolution = referenceResolution;
            canvasScaler.matchWidthOrHeight = matchWidthOrHeight;
            cachedReferenceResolution = canvasScaler.referenceResolution;
        }
    }
}
