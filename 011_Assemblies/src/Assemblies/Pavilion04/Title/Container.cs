/*
 * The title scene container. Prepare queues its audio, background and sprite sheet, binds Escape
 * to DoBack and hooks OnPerform. Perform starts the title BGM and creates the title parts, and
 * keeps references to the ones it animates later. OnPerform reveals those parts in a fixed timed
 * order that ends with the start button's pulse. A static instance set in Awake lets the buttons
 * reach DoBack and nowToggle.
 */
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion04.Title {
    public partial class Container : ZennoVik.Assemblies.Core.Container {

        #region constants

        public const string RESOURCE_PREFIX = "Pavilion04/Title/";

        #endregion

        #region variables

        /// <summary>
        /// Set to whichever Container last ran Awake; ButtonBack and ButtonStart reach the title
        /// through it.
        /// </summary>
        private static Container _instance = null;

        private LogoMain logoMain;

        private LogoSub logoSub;

        private DoctorMan doctorMan;

        private DoctorWoman doctorWoman;

        private ButtonBack buttonBack;

        private ButtonStart buttonStart;
        
        private bool _nowToggle = false;

        #endregion

        #region properties

        public bool nowToggle
        {
            get => _nowToggle;
            set => _nowToggle = value;
        }
        
        #endregion

        #region methods

        public static Container instance {

            get => _instance;
        }

        public override void Awake() {

            _instance = this;
        }
        
        void PrepareResources()
        {
            // Keys are RESOURCE_PREFIX plus a name, such as "Pavilion04/Title/BGM_title". Perform
            // and OnPerform play later by these same keys.
            AddPrepareAudioItem(RESOURCE_PREFIX + "BGM_title");
            AddPrepareAudioItem(RESOURCE_PREFIX + "VO_title");
            AddPrepareRawImage(RESOURCE_PREFIX + "background");
            AddPrepareSpriteSheet(RESOURCE_PREFIX + "Parts01");
        }

        public override void Prepare() {
            
            PrepareResources();
            
            base.Prepare();

            onPrepareDelegateList.Add(() => {

                var rootKeyEventManager = Root.instance.keyEventManager;

                // A released Escape key goes to the same DoBack that ButtonBack calls. It is
                // registered inside a prepare delegate that always returns true.
                rootKeyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, DoBack);

                return true;
            });

            didPerformDelegateList.Add(OnPerform);
        }

        public override IEnumerator Perform() {
            
            yield return StartCoroutine(base.Perform());

            ZennoVik.Libraries.ResourceLoader.instance.PlayBGM(RESOURCE_PREFIX + "BGM_title");

            // The background and sign board need no later calls, so their instances are not kept
            // in fields.
            Instantiate<Background>();
            logoMain = Instantiate<LogoMain>();
            logoSub = Instantiate<LogoSub>();
            doctorMan = Instantiate<DoctorMan>();
            doctorWoman = Instantiate<DoctorWoman>();
            Instantiate<ButtonSignBoard>();
            buttonBack = Instantiate<ButtonBack>();
            buttonStart = Instantiate<ButtonStart>();
        }

        void OnPerform() {

            // Each AddWithWait step waits for the seconds its lambda returns. The waits of 1 + 1 +
            // 0.5 + 0.25 s, plus the fixed 0.5 s, put the start button 3.25 s of waits after the
            // main logo. Its pulse begins 0.5 s after that.
            sequence.Init("ShowTitleContainer")
                .AddWithWait(() => {

                    logoMain.Show();
                    return 1.0f;
                })
                .PlayVoice(RESOURCE_PREFIX + "VO_title")
                .AddWithWait(() => {

                    logoSub.Show();
                    return 1.0f;
                })
                .AddWithWait(() => {
                    
                    doctorMan.Show();
                    doctorWoman.Show();
                    return 0.5f;
                })
                .AddWithWait(() => {

                    buttonBack.Show();
                    return 0.25f;
                })
                .Wait(0.5f)
                .AddWithWait(() => {

                    buttonStart.Show();
                    return 0.5f;
                })
                .Add(() => {

                    buttonStart.Pump();
                })
                .Run();
        }

        public bool DoBack() {

            // Returns whatever Root reports for going back to the main scene, for both ButtonBack
            // and the Escape key.
            return Root.instance.PerformBackToMainScene();
        }
        #endregion
    }
}
