/*
 * Makes a character draggable only after the Show timeline stops. On each drag start it notifies
 * the presenter and moves the character to the front of its siblings.
 */
using UnityEngine.EventSystems;
using CAFU.DragDrop.Presentation.View;
using CAFU.Core.Presentation.View;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Solbevio.Application.Enumerates;
using UniRx;
using UniRx.Triggers;
using UnityEngine;

namespace JalsaTia.Solbevio.Presentation.View.CharacterSelect {

    [RequireComponent(typeof(DragMove))]
    public class DraggableCharacter : UIBehaviour, IView {

        private DragMove DragMove { get; set; }

        private void Awake() {

            this.DragMove = this.GetComponent<DragMove>();
            // Dragging stays off during the intro. Awake runs before Start, so the component is
            // disabled before the timeline subscription exists.
            this.DragMove.enabled = false;

        }

        private void Start() {

            // Every stop of the Show director enables DragMove, not just the first stop.
            this.GetPresenter().GetPlayableDirector(TimelineName.CharacterSelect.Show).OnBehaviourStopAsObservable()
                .Subscribe(_ => {

                    this.DragMove.enabled = true;

                })
                .AddTo(this);

            this.OnBeginDragAsObservable()
                .Subscribe(_ => {

                    // Runs on every drag start, and the presenter is notified before the sibling
                    // order changes.
                    this.GetPresenter().OnBeginDrag();

                    // Set last sibling for overlap with other drop blanks
                    this.gameObject.transform.SetAsLastSibling();

                })
                .AddTo(this);

        }

    }

}
