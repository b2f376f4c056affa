/*
 * Shows one mission tab in the map overlay, stacked by its index, and marks it done when its
 * mission is cleared. Prepare checks that the index and mission number are set, uses the active
 * image for uncleared missions and shifts the tab down by its index. Perform records that settled
 * position, creates the mission item, and calls DoCheck for cleared missions, animated only for
 * the mission just cleared. An "Init" sequence then slides the tab back to its settled x, and
 * nudges it 50 units left while it is unchecked and the action flag is on.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Tweens;
using DAO.Prefs;
using static Models.Pavilion05.Map;
using UnityEngine;

////////////////////////////////////////////////////////////////////////////////////////
///
namespace Assemblies.Pavilion05.Map
{
    public class OverlayMissionTab : Image, IAssemblySprite
    {
        /// <summary>
        /// -1 means unset; the prepare check reports failure while it is still -1, so the creator
        /// must assign it.
        /// </summary>
        public int index = -1;
        public MissionNo missionNo = MissionNo.Unknown;

        private bool isChecked = false;
        private bool _isAction = false;
        /// <summary>
        /// Write-only switch for the left nudge in Perform; DoCheck turns it off again, so a
        /// checked tab never nudges.
        /// </summary>
        public bool isAction
        {
            set { this._isAction = value; }
        }

        /// <summary>
        /// Position after Prepare's downward offset, captured in Perform; both slide steps of the
        /// sequence measure from its x.
        /// </summary>
        private Vector2 defaultPosition;

        //////////
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(delegate()
            {
                if (this.index == -1)
                {
                    return false;
                }

                if (this.missionNo == MissionNo.Unknown)
                {
                    return false;
                }

                if (!GameDataPavilion05.GetClearedMission().Contains((int)this.missionNo))
                {
                    this.imageName = "tab_active";
                }

                var initPositionX = 0f;
                // Example: index 2 moves the tab 480 units down from its laid-out spot; x is
                // unchanged because initPositionX is 0.
                this.position += new Vector2(initPositionX, -240f * this.index);

                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // 初期化後に再代入
            this.defaultPosition = this.position;

            // The item gets the same mission number as its tab.
            var overlayMissionItem = this.Instantiate<OverlayMissionItem>();
            overlayMissionItem.missionNo = this.missionNo;

            if (GameDataPavilion05.GetClearedMission().Contains((int)this.missionNo))
            {
                // Only the mission recorded as just cleared plays the check animation; missions
                // cleared earlier show the check at once.
                if (Models.Pavilion05.Map.instance.nowClearedMissonNo == this.missionNo)
                {
                    this.DoCheck();
                }
                else
                {
                    this.DoCheck(isAction: false);
                }
            }

            // The delay grows with the index: index 0 waits 1.5 s and index 2 waits 2.5 s, so the
            // tabs move one after another.
            sequence.InitOrLoad("Init", true)
                .Wait(1f + 0.5f * (this.index + 1))
                .Add(delegate ()
                {
                    this.MoveToX(this.defaultPosition.x, 0.25f, EaseType.easeOutSine);
                })
                .Wait(0.3f)
                .Add(delegate ()
                {
                    // A checked tab stays at its default x.
                    if (!isChecked && _isAction)
                    {
                        this.MoveToX(this.defaultPosition.x - 50f, 0.25f, EaseType.easeOutSine);
                    }
                })
                .Wait(0.3f)
                .Run();
        }

        /// <summary>
        /// Runs its body once: a second call returns at once, so the check mark and fin are never
        /// created twice. It also clears _isAction to stop the nudge. The parameter is passed on to
        /// the check overlay.
        /// </summary>
        public void DoCheck(bool isAction = true)
        {
            if (this.isChecked)
            {
                return;
            }

            this.isChecked = true;
            this._isAction = false;

            var ovarlayMissionCheck = this.Instantiate<OverlayMissionCheck>();
            ovarlayMissionCheck.isAction = isAction;

            this.Instantiate<OverlayMissionTabFin>();
            this.imageName = "tab_base";
        }
    }
}
