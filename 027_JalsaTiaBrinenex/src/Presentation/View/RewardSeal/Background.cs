/*
 * Chooses the background sprite from the play count in bands of 20. 0–20 uses entry 0, 21–40 entry
 * 1, 41–60 entry 2 and 61–80 entry 3. Anything else, including negative counts or counts above 80,
 * uses entry 4.
 */
using System.Collections.Generic;
using CAFU.Core.Presentation.View;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Brinenex.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using Debug = UnityEngine.Debug;

namespace JalsaTia.Brinenex.Presentation.View.RewardSeal
{
    public class Background : UIBehaviour, IButtonView
    {
        /// <summary>
        /// Set in the inspector. It needs at least five sprites, or the index chosen below throws.
        /// </summary>
        [SerializeField] private List<Sprite> backgroundList;
        
        private List<Sprite> BackgroundList => this.backgroundList;
        
        protected override void Start()
        {
            int playCount = this.GetPresenter().GetPlayCount();

            // For example, a count of 45 fails the first two ranges and matches the 41–60 range,
            // giving index 2.
            if (0 <= playCount && playCount<=20)
            {
                this.GetComponent<UnityEngine.UI.Image>().sprite = this.BackgroundList[0];
            }
            else if (21 <= playCount && playCount <= 40)
            {
                this.GetComponent<UnityEngine.UI.Image>().sprite = this.BackgroundList[1];
            }
            else if (41 <= playCount && playCount <= 60)
            {
                this.GetComponent<UnityEngine.UI.Image>().sprite = this.BackgroundList[2];
            }
            else if (61 <= playCount && playCount <= 80)
            {
                this.GetComponent<UnityEngine.UI.Image>().sprite = this.BackgroundList[3];
            }
            else
            {
                this.GetComponent<UnityEngine.UI.Image>().sprite = this.BackgroundList[4];
            }
        }
    }
}
