/*
 * Spawns one BoxSet child under this object for each box model of the current stage. The stage is
 * derived from the presenter's play count.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using JalsaTia.Brinenex.Domain.Model;
using Debug = UnityEngine.Debug;

namespace JalsaTia.Brinenex.Presentation.View.RewardSeal
{
    public class Boxes : UIBehaviour, IButtonView
    {
        [SerializeField] private GameObject boxSetPrefab;
        private GameObject BoxSetPrefab => this.boxSetPrefab;

        protected override void Start()
        {
            int playCount = this.GetPresenter().GetPlayCount();
            // Integer division maps counts 1–20 to stage 1, 21–40 to stage 2 and 41–60 to stage 3.
            // A count of 0 gives (-1 / 20) + 1 = 1, because C# truncates toward zero.
            int playStage = ((playCount - 1) / 20) + 1;
            var boxModelList = this.GetPresenter().GetBoxModelList(playStage);
            foreach(var boxModel in boxModelList)
            {
                // Each model is handed to a new prefab instance as its BoxSet model and parented
                // under this transform.
                CAFU.Core.Presentation.View.ViewExtension.AddChildView<BoxSet, IBoxModel>(this.transform, this.BoxSetPrefab, boxModel);
            }
        }
    }
}
