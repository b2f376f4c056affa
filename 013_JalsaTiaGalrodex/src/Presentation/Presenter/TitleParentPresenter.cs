/*
 * Backs the parent-facing page that the title screen loads as an additive scene. It opens the
 * configured external link with Application.OpenURL and, when dismissed, unloads its own
 * Title_Parent scene. That unload is what TitlePresenter's OnUnloadTitleParentSceneAsObservable
 * listens for.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Utility;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Galrodex.Data.Entity;
using JalsaTia.Galrodex.Domain.Enumerates;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using UniRx;
using UnityEngine;

namespace JalsaTia.Galrodex.Presentation.Presenter
{
    /// <summary>
    ///     Presenter of TitleParent.
    /// </summary>
    public class TitleParentPresenter :
        ITimelinePresenter<TimelineName.TitleParent, TimelineEntity.TitleParent>,
        IParentalGateControllablePresenter
    {
        #region Properties

        /// <summary>
        ///     Accessor for ITimelineUseCase.
        /// </summary>
        public ITimelineUseCase<TimelineName.TitleParent, TimelineEntity.TitleParent> TimelineUseCase { get; private set; }

        /// <summary>
        /// Public here, as in TitlePresenter, and the factory is the only code that sets it.
        /// </summary>
        public IRoutingUseCase RoutingUseCase { get; private set; }

        public void OpenExternalLinkURL()
        {
            Application.OpenURL(Constants.TitleParentExternalLinkURL);
        }

        public void UnloadScene()
        {
            // Unloads by the same full scene name that TitlePresenter loads and watches. Both
            // sides must keep using SceneName.Title_Parent for the unload notification to match.
            RoutingUseCase.UnloadScene(SceneName.Title_Parent.GetFullQualifiedSceneName());
        }

        #endregion

        #region IPresenterFactory

        /// <summary>
        ///     IPresenterFactory's default implementation of TitleParentPresenter.
        /// </summary>
        public class Factory : DefaultPresenterFactory<TitleParentPresenter>
        {
            #region Initialize

            /// <summary>
            ///     Initialize to the instance.
            /// </summary>
            /// <param name="instance">Instance.</param>
            protected override void Initialize(TitleParentPresenter instance)
            {
                // Initialize base.
                base.Initialize(instance);

                // Create each UseCase.
                instance.TimelineUseCase = new TimelineUseCase<TimelineName.TitleParent, TimelineEntity.TitleParent>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
            }

            #endregion
        }

        #endregion
    }
}
