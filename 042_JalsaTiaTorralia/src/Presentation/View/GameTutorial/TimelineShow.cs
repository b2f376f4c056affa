/*
 * Plays its PlayableDirector once at Start, and only when the tutorial presenter's current stage
 * equals this object's serialized stage. For example, with stage 2 set here and a current stage of
 * 1, nothing plays. Several such objects can therefore share a scene, and only the matching one
 * plays.
 */
namespace JalsaTia.Torralia.Presentation.View.GameTutorial
{
    using CAFU.Core.Presentation.View;
    using JalsaTia.Torralia.Application.Constant;
    using JalsaTia.Torralia.Presentation.Presenter;
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.Playables;

    [RequireComponent(typeof(PlayableDirector))]
    public class TimelineShow : UIBehaviour, IView
    {
        [SerializeField]
        int stage;

        int Stage => stage;

        protected override void Start()
        {
            base.Start();
            Play();
        }

        void Play()
        {
            if (this.GetPresenter().GetCurrentStage() != Stage)
            {
                return;
            }

            GetComponent<PlayableDirector>().Play();
        }
    }
}
