/*
 * A tween component that animates the alpha of a Rect assembly as a float value. Awake checks the
 * attached assembly, sets both from and to to its current alpha, and registers callbacks with the
 * inherited tween members. Each update writes the tweened value to the Rect's alpha and then runs
 * onUpdateCallback, and completion is passed on to the base OnCompleteTween.
 */
using UnityEngine;

using ZennoVik.Assemblies.Core;

namespace ZennoVik.Tweens
{
    [AddComponentMenu("ZennoVik/Tween/Alpha")]
    /// <summary>
    /// α値に対するTween.
    /// </summary>
    public class Alpha : Base
    {
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        public Alpha() : base()
        {
        }

        /// <summary>
        /// Tween開始時のα値.
        /// </summary>
        /// <value>Tween開始時のα値.</value>
        public float from
        {
            get
            {
                return floatFrom;
            }
            set
            {
                floatFrom = value;
            }
        }

        /// <summary>
        /// Tween目標のα値.
        /// </summary>
        /// <value>Tween目標のα値.</value>
        public float to
        {
            get
            {
                return floatTo;
            }
            set
            {
                floatTo = value;
            }
        }

        /// <summary>
        /// Awake.
        /// </summary>
        public new void Awake()
        {
            // ZennoVik.Assemblies.Core.Rect インスタンスチェック.
            if (!(assembly is ZennoVik.Assemblies.Core.Rect))
            {
                // Without a Rect there is no alpha to drive, so the component logs an error and
                // removes itself before setting any tween state.
                Debug.LogError(StringExtension.Sprintf("the Assembly `{0}` is not instance of `ZennoVik.Assemblies.Core.Rect`.", assembly.gameObject.name));
                Destroy(this);
                return;
            }
            // ZennoVik.Assemblies.Core.Graphic インスタンスチェック.
            if (!(assembly is ZennoVik.Assemblies.Core.Graphic))
            {
                // A Rect that is not a Graphic only produces a warning, and only when it has no
                // CanvasGroup; setup continues either way.
                if (null == ((ZennoVik.Assemblies.Core.Rect)assembly).uCanvasGroup)
                {
                    Debug.LogWarning(StringExtension.Sprintf("the Assembly `{0}` is not instance of `ZennoVik.Assemblies.Core.Graphic`, although doest not attached `UnityEngine.CanvasGroup`.", assembly.gameObject.name));
                }
            }

            // The ID is this component's instance ID as text, and the value type is Float, which
            // the update callback depends on when it unboxes the value.
            ID = GetInstanceID().ToString();
            valueType = ValueType.Float;
            // 初期値の設定
            if (assembly is ZennoVik.Assemblies.Core.Rect)
            {
                // Both ends start at the current alpha, so a tween run before from or to is
                // changed leaves the alpha where it is.
                from = ((ZennoVik.Assemblies.Core.Rect)assembly).alpha;
                to = ((ZennoVik.Assemblies.Core.Rect)assembly).alpha;
            }

            // Tweenの更新毎に実行する関数
            onUpdateITweenCallback = delegate (object value)
            {
                // Unboxing straight to float throws InvalidCastException if anything other than a
                // boxed float arrives.
                OnUpdateTweenAlpha((float)value);
            };
            // Tween終了時に実行する関数
            onCompleteITweenCallback = delegate ()
            {
                OnCompleteTweenAlpha();
            };
        }

        /// <summary>
        /// Tweenのα値更新ごとに実行.
        /// </summary>
        /// <returns>Tweenのα値更新ごとに実行する関数.</returns>
        /// <param name="value">Tweenで指定した型[ValueType]で求まった1フレーム分の値.</param>
        public void OnUpdateTweenAlpha(float value)
        {
            // αプロパティの設定
            if (assembly is ZennoVik.Assemblies.Core.Rect)
            {
                ((ZennoVik.Assemblies.Core.Rect)assembly).alpha = value;
            }

            // OnUpdateコールバック
            if (onUpdateCallback != null) { onUpdateCallback(); }
        }

        /// <summary>
        /// Tween終了時に実行.
        /// </summary>
        public void OnCompleteTweenAlpha()
        {
            base.OnCompleteTween();
        }
    }
}
