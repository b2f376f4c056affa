/*
 * Inspector data for one menu choice: a SceneName, a Menu timeline name and a finished-bento
 * sprite. SceneNameExtension.GetFullQualifiedSceneName turns the SceneName into a full scene name
 * by prefixing it with "Obdara_".
 */
using System;
using CAFU.Core.Data.Entity;
using UnityEngine;
using JalsaTia.Obdara.Application.Enumerate;
using static JalsaTia.Obdara.Application.Enumerate.TimelineName;

namespace JalsaTia.Obdara.Data.Entity.ScriptableObject
{
    [Serializable]
    public class MenuEntity : IMenuEntity
    {
        [SerializeField]
        private SceneName sceneName = default;
        [SerializeField]
        private Menu timelineName = default;
        [SerializeField]
        private Sprite finishBentoSprite = default;

        public SceneName SceneName => sceneName;
        public Menu TimelineName => timelineName;
        public Sprite FinishBentoSprite => finishBentoSprite;
    }
}
