/*
 * Backs the parents' scene that the title loads additively: it can open an external web page and
 * unload its own Title_Parents scene. The Factory supplies its timeline, routing and transition
 * use cases.
 */
using CAFU.Core.Presentation.Presenter;
using CAFU.Routing.Domain.UseCase;
using CAFU.Timeline.Domain.UseCase;
using CAFU.Timeline.Presentation.Presenter;
using JalsaTia.Common.ParentalGate.Presentation.Presenter;
using JalsaTia.Common.Transition.Domain.UseCase;
using JalsaTia.Solbevio.Application.Enumerates;
using static JalsaTia.Solbevio.Application.Enumerates.TimelineName;
using JalsaTia.Solbevio.Domain.UseCase;
using UniRx;
using UnityEngine;
using TitleParentsEntity = JalsaTia.Solbevio.Data.Entity.TimelineEntity.TitleParents;

namespace JalsaTia.Solbevio.Presentation.Presenter {
    public class TitleParentPresenter : ITimelinePresenter<TitleParents, TitleParentsEntity>,
                                        IParentalGateControllablePresenter {
        public class Factory : DefaultPresenterFactory<TitleParentPresenter> {
            protected override void Initialize(TitleParentPresenter instance) {
                base.Initialize(instance);

                instance.TimelineUseCase =
                    new TimelineUseCase<TitleParents, TitleParentsEntity>.Factory().Create();
                instance.RoutingUseCase = new RoutingUseCase.Factory().Create();
                instance.TransitionUseCase = new TransitionUseCase.Factory().Create();
            }
        }

#region ITimelinePresenter

        public ITimelineUseCase<TitleParents, TitleParentsEntity> TimelineUseCase { get; private set; }

#endregion

#region IRecordSelectPresenter

        public IRoutingUseCase RoutingUseCase { get; private set; }

        ITransitionUseCase TransitionUseCase { get; set; }

        public void OpenExternalLinkURL() {
            // Hands the fixed address to Unity's Application.OpenURL, which opens it outside the
            // app.
            UnityEngine.Application.OpenURL("https://www.bank.example/csr/social/community/kyouiku/");
        }

        #endregion

        public void UnloadScene() {
            // Unloads the same Title_Parents scene name that TitlePresenter loads, which is the
            // unload that TitlePresenter's OnUnloadTitleParentsSceneAsObservable listens for.
            this.RoutingUseCase.UnloadScene(SceneName.Title_Parents.ToFullQualifiedName());
        }
    }
}
