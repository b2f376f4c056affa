/*
 * Gathers the per-stage presentation data: a stage number, a preselected count, five sprites for
 * the menu and stamp screens, a curtain side sprite, and curtain colors. It also declares a list
 * type over these entries. Like BalloonContentEntity, it implements IGenericEntity directly
 * instead of deriving from GenericEntity.
 */
using System;
using CAFU.Generics.Data.Entity;
using UnityEngine;

namespace JalsaTia.Torralia.Data.Entity
{
    /// <summary>
    ///     ステージエンティティリスト
    /// </summary>
    public class StageEntityList : ScriptableObjectGenericEntityList<StageEntity>
    {
    }

    /// <summary>
    ///     ステージエンティティ
    /// </summary>
    [Serializable]
    public class StageEntity : IGenericEntity
    {
        /// <summary>
        /// This is the stage number as stored. Constants.STAGE_COUNT is 2, but nothing here limits
        /// this value.
        /// </summary>
        [SerializeField]
        private int stage;

        [SerializeField]
        private int preselectedCount;

        [SerializeField]
        private Sprite menuTitle;

        [SerializeField]
        private Sprite stampTitle;

        [SerializeField]
        private Sprite stampBackground;

        [SerializeField]
        private Sprite stampListDialog;

        [SerializeField]
        private Sprite stamp;

        [SerializeField]
        private Sprite curtainSide;

        [SerializeField]
        private Color curtainBack;

        [SerializeField]
        private Color curtainBackPleat;

        /// <summary>
        /// Back and pleat each hold one color, but the top holds an array of colors whose length
        /// this code does not fix.
        /// </summary>
        [SerializeField]
        private Color[] curtainTop;

        public int Stage => stage;

        public int PreselectedCount => preselectedCount;

        public Sprite MenuTitle => menuTitle;

        public Sprite StampTitle => stampTitle;

        public Sprite StampBackground => stampBackground;

        public Sprite StampListDialog => stampListDialog;

        public Sprite Stamp => stamp;

        public Sprite CurtainSide => curtainSide;

        public Color CurtainBack => curtainBack;

        public Color CurtainBackPleat => curtainBackPleat;

        public Color[] CurtainTop => curtainTop;
    }
}
