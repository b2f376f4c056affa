/*
 * Lets a store presenter reach its AvatarStoreUseCase through plain calls for loading, saving,
 * reading and writing avatar models by key. Each method forwards straight to the use case, so the
 * same ordering rule applies here: LoadAvatarStore with the sprite map must come before the Get
 * methods.
 */
using System.Collections.Generic;

using UnityEngine;

using JalsaTia.Common.Avatar.Domain.Model;


namespace JalsaTia.Common.Avatar.Presentation.Presenter
{
    public static class IAvatarStorePresenterExtension
    {

        public static void SaveAvatarStore(this IAvatarStorePresenter presenter)
        {
            presenter.AvatarStoreUseCase.Save();
        }
        /// <summary>
        /// Later Get calls resolve sprite GUIDs against the map given here.
        /// </summary>
        public static void LoadAvatarStore(this IAvatarStorePresenter presenter, IDictionary<string, Sprite> map)
        {
            presenter.AvatarStoreUseCase.Load(map);
        }


        public static AvatarModel GetAvatarModel(this IAvatarStorePresenter presenter, string key)
        {
            return presenter.AvatarStoreUseCase.GetModel(key);
        }
        public static List<AvatarModel> GetAvatarModelList(this IAvatarStorePresenter presenter, string key)
        {
            return presenter.AvatarStoreUseCase.GetModelList(key);
        }


        public static void SetAvatarModel(this IAvatarStorePresenter presenter, string key, AvatarModel model)
        {
            presenter.AvatarStoreUseCase.SetModel(key, model);
        }
        public static void SetAvatarModelList(this IAvatarStorePresenter presenter, string key, List<AvatarModel> list)
        {
            presenter.AvatarStoreUseCase.SetModelList(key, list);
        }
    }
}
