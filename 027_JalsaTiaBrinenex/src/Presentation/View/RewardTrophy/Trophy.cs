/*
 * Shows the trophy for the current play count. The sprite index is play count / 5 - 1, so a count
 * of 5 picks entry 0 and a count of 10 picks entry 1.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using JalsaTia.Common.Button.Presentation.View;

namespace JalsaTia.Brinenex.Presentation.View.RewardTrophy
{
    public class Trophy : UIBehaviour, JalsaTia.Common.Button.Presentation.View.IButtonView
    {
        [SerializeField]
        private List<Sprite> trophyList;

        private List<Sprite> TrophyList => trophyList;

        protected override void Start()
        {
            GetComponent<Image>().sprite = TrophyList[this.GetPresenter().GetPlayCount() / 5 - 1];
        }
    }
}
