/*
 * Data contract for one menu choice, linking it to a SceneName, a Menu timeline such as
 * SelectNoriBento, and a finish bento sprite.
 */
using CAFU.Core.Data.Entity;
using JalsaTia.Obdara.Application.Enumerate;
using static JalsaTia.Obdara.Application.Enumerate.TimelineName;
using UnityEngine;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    public interface IMenuEntity : IEntity
    {
        #region property
        /// <summary>Scene名</summary>
        SceneName SceneName { get; }

        /// <summary>Timeline名</summary>
        Menu TimelineName { get; }

        /// <summary>Menu画面でFinishを再生した時に表示する弁当の画像</summary>
        Sprite FinishBentoSprite { get; }
        #endregion
    }
}
