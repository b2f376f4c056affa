/*
 * Returns the avatar prefab GameObject from the presenter's AvatarUseCase, adding no logic of its
 * own.
 */
using UnityEngine;

namespace JalsaTia.Belterel.Presentation.Presenter.Component
{
    public static class IAvatarPresenterExtension
    {
        #region IAvatarUseCase
        /// <summary>
        /// アバターのPrefabを取得
        /// </summary>
        public static GameObject GetAvatarPrefab(this IAvatarPresenter presenter)
        {
            return presenter.AvatarUseCase.GetPrefab();
        }
        #endregion
    }

}
