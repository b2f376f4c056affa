/*
 * Per-clerk inspector data: the clerk's sprite plus the reception, menu and finish timeline names,
 * all exposed read-only through IClerkEntity.
 */
using System;
using CAFU.Core.Data.Entity;
using UnityEngine;
using static JalsaTia.Obdara.Application.Enumerate.TimelineName;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    [Serializable]
    public class ClerkEntity : IClerkEntity
    {
        [SerializeField]
        private Sprite clerkSprite = default;
        [SerializeField]
        private Reception receptionTimelineName = default;
        /// <summary>
        /// The ask and OK fields both use the Menu enum, so they are chosen from the same set of
        /// menu timelines and set independently.
        /// </summary>
        [SerializeField]
        private Menu menuAskTimelineName = default;
        [SerializeField]
        private Menu menuOkTimelineName = default;
        [SerializeField]
        private Finish finishTimelineName = default;

        public Sprite ClerkSprite => clerkSprite;
        public Reception ReceptionTimelineName => receptionTimelineName;
        public Menu MenuAskTimelineName => menuAskTimelineName;
        public Menu MenuOkTimelineName => menuOkTimelineName;
        public Finish FinishTimelineName => finishTimelineName;
    }
}
