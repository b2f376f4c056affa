/*
 * Plays the drop animation for one character slot when a new character lands in it. It watches the
 * presenter's blank map and looks up the entry for its own BlankId. When that value differs from
 * the last one seen and is nonzero, it hides the black-out object and restarts the Drop1, Drop2 or
 * Drop3 timeline for the slot. The previous value is stored after every non-empty map, so a slot
 * replays only when its value changes.
 */
using System.Linq;
using CAFU.Core.Presentation.View;
using CAFU.MultiBlankSelection.Presentation.Presenter;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using UniRx;
using UnityEngine;
using UnityEngine.Playables;

namespace JalsaTia.Solbevio.Presentation.View.CharacterSelect {

    public class DropAnimationPlayer : MonoBehaviour, IView {

        /// <summary>
        /// Slot number set in the inspector. It must be 1, 2 or 3, or the switch throws on the
        /// first new value.
        /// </summary>
        [SerializeField]
        private int blankId;

        [SerializeField]
        private GameObject timelineObject;

        [SerializeField]
        private GameObject blackOutGO;

        public int BlankId => this.blankId;
        
        private GameObject TimelineObject => this.timelineObject;
        
        public GameObject BlackOutGO => this.blackOutGO;

        /// <summary>
        /// Last value seen for this slot. It starts at 0, which counts as empty, so a first value
        /// of 0 plays nothing.
        /// </summary>
        private int PrevSelectedId { get; set; }

        private void Start() {

            // Empty maps are filtered out. A non-empty map must still contain this BlankId,
            // because First throws InvalidOperationException when no entry matches.
            this.GetPresenter().BlankMapAsObservable()
                .Where(map => map.Count > 0)
                .Subscribe(filledMap => {

                    var selectedId = filledMap
                        .Where(map => map.Key == this.BlankId)
                        .Select(map => map.Value)
                        .First();

                    // Example: PrevSelectedId is 0 and the map gives 4, so the timeline plays. The
                    // next map still gives 4, so it is skipped. Then the map gives 0, which is
                    // skipped and stored, so a later 4 plays again.
                    if (selectedId != this.PrevSelectedId && selectedId != 0) {

                        TimelineName.CharacterSelect newTimeline;

                        switch (this.BlankId) {

                            case 1:
                                newTimeline = TimelineName.CharacterSelect.Drop1;
                                break;
                                
                            case 2:
                                newTimeline = TimelineName.CharacterSelect.Drop2;
                                break;
                                
                            case 3:
                                newTimeline = TimelineName.CharacterSelect.Drop3;
                                break;
                                
                            default:
                                throw new System.NotSupportedException($"blank id must be in range of 1-3.");

                        }

                        // The black-out object is hidden before the drop timeline plays, and
                        // nothing here shows it again.
                        this.blackOutGO.SetActive(false);
                        // Resetting time to 0 makes a director that already played restart from
                        // the beginning instead of resuming.
                        this.GetPresenter().GetPlayableDirector(newTimeline).time = 0;
                        this.GetPresenter().GetPlayableDirector(newTimeline).Play();

                    }

                    // Stored even when nothing played, so each comparison uses the immediately
                    // preceding value.
                    this.PrevSelectedId = selectedId;

                })
                .AddTo(this);

        }
        
    }

}
