/*
 * Describes one menu game button as a game level, a difficulty level and a button sprite, along
 * with a list type over these entries. ButtonMenuGameModelTranslator copies these three values
 * into a ButtonGameModel.
 */
using System;
using CAFU.Generics.Data.Entity;
using JalsaTia.Torralia.Application.Enumerate;
using UnityEngine;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     ボタンメニューゲームエンティティリスト
    /// </summary>
    public class ButtonMenuGameEntityList : ScriptableObjectGenericEntityList<ButtonMenuGameEntity>
    {
    }

    /// <summary>
    ///     ボタンメニューゲームエンティティ
    /// </summary>
    [Serializable]
    public class ButtonMenuGameEntity : GenericEntity
    {
        [SerializeField]
        private GameLevel gameLevel;

        /// <summary>
        /// This is a plain int with no bounds check, and Constants.MAX_DIFFICULTY_LEVEL is not
        /// consulted here.
        /// </summary>
        [SerializeField]
        private int difficultyLevel;

        [SerializeField]
        private Sprite buttonSprite;

        public GameLevel GameLevel => gameLevel;

        public int DifficultyLevel => difficultyLevel;

        public Sprite ButtonSprite => buttonSprite;
    }
}
