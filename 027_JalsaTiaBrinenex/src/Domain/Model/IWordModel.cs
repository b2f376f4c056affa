/*
 * Declares a word model whose type and sprite callers can only read, as both have getters alone.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Brinenex.Domain.Enumerates;
using UnityEngine;

namespace JalsaTia.Brinenex.Domain.Model
{
    public interface IWordModel : IModel
    {
        /// <summary>
        /// 単語の種類
        /// </summary>
        WordType Type { get; }

        /// <summary>
        /// 単語の画像
        /// </summary>
        Sprite Sprite { get; }
    }
}
