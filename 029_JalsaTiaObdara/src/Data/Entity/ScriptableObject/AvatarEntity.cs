/*
 * Per-avatar timeline names set in the inspector: which reception, menu and finish timelines to
 * play, with a separate finish timeline for the special bento.
 */
using System;
using CAFU.Core.Data.Entity;
using UnityEngine;
using static JalsaTia.Obdara.Application.Enumerate.TimelineName;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    [Serializable]
    public class AvatarEntity : IAvatarEntity
    {
        [SerializeField]
        private Reception receptionTimelineName = default;
        [SerializeField]
        private Menu menuTimelineName = default;
        [SerializeField]
        private Finish finishTimelineName = default;
        /// <summary>
        /// Uses the same Finish enum type as finishTimelineName, so either field can name any
        /// finish timeline, and the two are set independently.
        /// </summary>
        [SerializeField]
        private Finish finishSpecialBentoTimelineName = default;

        public Reception ReceptionTimelineName => receptionTimelineName;
        public Menu MenuTimelineName => menuTimelineName;
        public Finish FinishTimelineName => finishTimelineName;
        public Finish FinishSpecialBentoTimelineName => finishSpecialBentoTimelineName;
    }
}
