using CAFU.Core.Domain.UseCase;
using JalsaTia.Common.Avatar.Domain.Model;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Common.Avatar.Domain.Usecase
{
    /// <summary>
    /// アバターストアユースケース
    /// </summary>
    public interface IAvatarStoreUseCase : IUseCase
    {
        /// <summary>
        /// アバターをロードする
        /// </summary>
        void Load(IDictionary<string, Sprite> map);

        /// <summary>
        /// 現在のアバターを保存する
        /// </summary>
        void Save();

        /// <summary>
        /// モデルを更新する
        /// </summary>
        void SetModel(string key, AvatarModel model);

        /// <summary>
        /// モデルリストを更新する
        /// </summary>
        /// <param name="key"></param>
        /// <param name="model"></param>
        void SetModelList(string key, List<AvatarModel> model);

        /// <summary>
        /// モデルを取得する
        /// </summary>
        /// <returns></returns>
        AvatarModel GetModel(string key);

        /// <summary>
        /// モデルリストを取得する
        /// </summary>
        /// <returns></returns>
        List<AvatarModel> GetModelList(string key);
    }
}
