/*
 * Extension methods on GameObject that add a component with an optional initializer callback, test
 * whether a component type is present, and get or add a component. GetOrAddComponent uses
 * HasComponent to pick its branch, so the callback runs only on newly added components.
 */
using UnityEngine;

namespace GameObjectExtension
{
    /// <summary>
    /// コンポーネント拡張クラス
    /// </summary>
    public static class ComponentExtension
    {
        public static T AddComponent<T>(this GameObject gameObject, System.Action<T> onInitialize) where T : Component
        {
            var component = gameObject.AddComponent<T>();
            // A null callback is skipped, which makes this behave like plain AddComponent<T>.
            if (onInitialize != null)
            {
                onInitialize(component);
            }
            return component;
        }

        /// <summary>
        /// 指定したコンポーネントを保持しているかチェック
        /// </summary>
        /// <typeparam name="T">保持してるチェックするコンポーネントクラス</typeparam>
        /// <returns>true: 保持してる</returns>
        public static bool HasComponent<T>(this GameObject gameObject) where T : Component
        {
            // Casting to Object uses Unity's overloaded equality, so destroyed components also
            // count as absent.
            return (Object)gameObject.GetComponent<T>() != null;
        }

        /// <summary>
        /// 指定したコンポーネントを取得
        /// </summary>
        /// <typeparam name="T">コンポーネント</typeparam>
        public static T GetOrAddComponent<T>(this GameObject gameObject, System.Action<T> onInitialize = null) where T : Component
        {
            if (!gameObject.HasComponent<T>())
            {
                return gameObject.AddComponent(onInitialize);
            }
            else
            {
                // The existing component is returned unchanged; onInitialize is not invoked here.
                return gameObject.GetComponent<T>();
            }
        }

    }
}
