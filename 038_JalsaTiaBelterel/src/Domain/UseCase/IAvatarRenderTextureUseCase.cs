using CAFU.Core.Domain.UseCase;
using UnityEngine;

namespace JalsaTia.Belterel.Domain.UseCase
{
    /// <summary>
    /// RenderTextureを操作するクラス
    /// </summary>
    public interface IAvatarRenderTextureUseCase : ISingletonUseCase
    {
        /// <summary>
        /// アバターが完成した状態のRenderTextureを登録
        /// </summary>
        /// <param name="texture">RenderTexture</param>
        void AddAvatarRenderTexture(Texture texture);
        
        /// <summary>
        /// アバターが完成した状態のRenderTextureを取得
        /// </summary>
        Texture GetAvatarRenderTexture();
    }
}
