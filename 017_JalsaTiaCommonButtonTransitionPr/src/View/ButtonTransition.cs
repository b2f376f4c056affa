/*
 * Makes a UI element act as a button that, when tapped after a pointer press, asks its presenter
 * to move to a scene. The scene name is built once in Start from the current project's prefix and
 * the chosen enum value, before the pointer stream is wired.
 */
using System.Linq;
using CAFU.Core.Presentation.Presenter;
using CAFU.Core.Presentation.View;
using EnumSelectionTool;
using JalsaTia.Common.Button.Presentation.View;
using JalsaTia.Common.ButtonTransition.Presentation.Presenter;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityModule;
using UnityModule.ContextManagement;
using UniRx;
using UniRx.Triggers;

namespace JalsaTia.Common.ButtonTransition.Presentation.View
{
    [RequireComponent(typeof(Image))]
    public class ButtonTransition : UIBehaviour, IButtonView
    {
        [EnumSelectionOption(Category = "SceneName")]
        public EnumSelection SceneName;

        /// <summary>
        /// Set only by Initialize, and left unset when either check there returns early.
        /// </summary>
        private string fullQualifiedSceneName;

        private void Initialize()
        {
            if (ContextManager.CurrentProject == null)
            {
                Debug.LogWarning("ProjectContext is null. Please attach ContextDataDstore on DataStore");
                return;
            }
            
            if(SceneName.CanParse() == false)
            {
                Debug.LogWarning($"SceneName cannot be parsed on {gameObject.name} in {gameObject.scene.name}");
                return;
            }
            
            var prefix = ContextManager.CurrentProject.SceneNamePrefix;
            var name = SceneName.GetEnum().ToString();
            // The prefix comes first, so a prefix "Game" with the enum value Title gives
            // "GameTitle".
            fullQualifiedSceneName = $"{prefix}{name}";
        }

        protected override void Start()
        {
            this.RegisterEventActivationHandler(true);
            Initialize();
            
            // Each pointer press resets the time scale to 1, then waits for the first tap, so one
            // press gives at most one transition. AddTo ties the subscription to this component's
            // lifetime.
            this
                .OnPointerDownAsObservable()
                .Do(_ => { Time.timeScale = 1; })
                .SelectMany(_ => this.TapAsObservable(true, true).First())
                .Subscribe(_ =>
                {
                    this.GetPresenter<IButtonTransitionPresenter>()
                        .Transit(fullQualifiedSceneName);
                })
                .AddTo(this);
        }
    }
}
