/*
 * Runs a tooth-cleaning game step by step: scrape stains off the upper then the lower teeth, rinse
 * with a water cup, then coat the upper and lower teeth with fluorine, and finally hand over to
 * the Smile container. Container holds the current Process and the six tooth objects, and turns
 * drag events into tool movement and tooth checks. After every drag event it calls NextProcess,
 * which moves on only once the tooth flags for the current row are all set. Timed sequences scroll
 * the scene, play voices and switch the `disabled` gate that all drag handling obeys. Dirts,
 * DirtLeft, DirtRight and ParticleTwinkleShineyYellow are short-lived effects that destroy
 * themselves, and SignFinger draws a guiding finger stroke for the current step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZennoVik.Libraries;
using ZennoVik.Assemblies.Core;
using Models.Pavilion04;
using UnityEngine;

namespace Assemblies.Pavilion04.Cleaning
{
    /// <summary>
    /// A single active instance is kept in a static field so that SignFinger can read the
    /// `disabled` gate. Player progress is tracked in two places: the Process value says which
    /// phase is running, and the shaved/coatedFluorine flags on each tooth say how far that phase
    /// has got.
    /// </summary>
    public class Container : ZennoVik.Assemblies.Core.Container
    {
        /// <summary>
        /// `new` hides the base class constant of the same name, so code in this class uses this
        /// cleaning-specific path prefix.
        /// </summary>
        public new const string RESOURCE_PREFIX = "Pavilion04/Cleaning/";

        // ゲームプロセス
        enum Process
        {
            /// <summary>
            /// The two setup states are negative so that the playable states count up from 0. Stain
            /// removal is 0 to 5, SelectWater is 6, MouthWash is 7, SelectFluorine is 8, coating is
            /// 9 to 14 and Finish is 15. The drag branch in OnDrag relies on comparing these
            /// values, and so do the finger indices and POSITION_LIST.
            /// </summary>
            Unknown = -2,
            SelectExcavator = -1, // 剥がすピック選択
            RemoveStainsOfUpperLeft, // 左上の歯の汚れを取る
            RemoveStainsOfUpperCenter, // 真正面の歯の汚れを取る
            RemoveStainsOfUpperRight, // 右上の歯の汚れを取る
            RemoveStainsOfLowerLeft, // 左下の歯の汚れを取る
            RemoveStainsOfLowerCenter, // 真正面の歯の汚れを取る
            RemoveStainsOfLowerRight, // 右下の歯の汚れを取る
            SelectWater, // 歯磨き選択
            MouthWash, // 歯間の汚れを洗い流す
            SelectFluorine, // フッ素を塗るツール選択
            CoatFluorineOfUpperLeft, // 左上の歯にフッ素を塗る
            CoatFluorineOfUpperCenter, // 真正面の歯にフッ素を塗る
            CoatFluorineOfUpperRight, // 右上の歯にフッ素を塗る
            CoatFluorineOfLowerLeft, // 左下の歯にフッ素を塗る
            CoatFluorineOfLowerCenter, // 真正面の歯にフッ素を塗る
            CoatFluorineOfLowerRight, // 右下の歯にフッ素を塗る
            Finish // 今回分終了
        }

        /// <summary>
        /// Set to true only while the screen scrolls from the upper to the lower teeth. ShaveTeeth
        /// reads it so that its delayed re-enable cannot turn input back on during the scroll.
        /// </summary>
        bool movingScreen;
        /// <summary>
        /// Holds the y of the most recent drag in canvas-local units. Only the MouthWash step reads
        /// it, to decide whether the cup has been dragged far enough down.
        /// </summary>
        float currentY;

        /// <summary>
        /// Starts as true, so drag handling is ignored until a phase calls Activate. OnEndDrag does
        /// not check it.
        /// </summary>
        public bool disabled = true;

        Background background;
        Process currentProcess;
        /// <summary>
        /// The code treats indices 0 to 2 as the upper row and 3 to 5 as the lower row. NextProcess
        /// and ShowFingerSign use those fixed indices, so Teeth.TOTAL_AMOUNT must be at least six.
        /// </summary>
        Teeth[] teethes;
        ToolPanel toolPanel;
        ToolExcavator toolExcavator;
        ToolWaterCup toolWaterCup;
        ToolFluorine toolFluorine;
        Water water;
        SignFinger signFinger;

        /// <summary>
        /// Set in Awake and read through `instance` by SignFinger. It is null until this container
        /// has awoken.
        /// </summary>
        static Container _instance = null;

        public Container() {}

        public static Container instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// コンテナ初期化、初回表示時に呼ばれる
        /// </summary>
        public override void Awake()
        {
            // Registers this object as the shared instance, so that SignFinger can reach the input
            // gate.
            _instance = this;
        }

        /// <summary>
        /// Queues every voice clip, raw image and sprite sheet this scene uses, including sheets
        /// stored under the Brushing, PlaqueCheck, DentalMirror and Common folders.
        /// </summary>
        void PrepareResources()
        {
            AddPrepareAudioItem( RESOURCE_PREFIX + "VO_good" );
            AddPrepareAudioItem( RESOURCE_PREFIX + "VO_lets_cleaning_01" );
            AddPrepareAudioItem( RESOURCE_PREFIX + "VO_lets_cleaning_02" );
            AddPrepareAudioItem( RESOURCE_PREFIX + "VO_lets_fluorine" );
            AddPrepareAudioItem( RESOURCE_PREFIX + "VO_lets_mouth_wash" );
            AddPrepareAudioItem( RESOURCE_PREFIX + "VO_most_coated_flruorine" );
            AddPrepareAudioItem( RESOURCE_PREFIX + "VO_next_lower_teeth" );
            AddPrepareAudioItem( RESOURCE_PREFIX + "VO_removed_stains" );

            AddPrepareRawImage( "Pavilion04/DentalMirror/background" );
            AddPrepareRawImage( "Pavilion04/Brushing/water" );

            AddPrepareSpriteSheet( "Pavilion04/Brushing/Parts01" );
            AddPrepareSpriteSheet( "Pavilion04/PlaqueCheck/Parts01" );
            AddPrepareSpriteSheet( "Pavilion04/Common/Parts01" );
            AddPrepareSpriteSheet( RESOURCE_PREFIX + "Parts01" );
            AddPrepareSpriteSheet( RESOURCE_PREFIX + "Parts02" );
            AddPrepareSpriteSheet( RESOURCE_PREFIX + "TeethDirty" );
            AddPrepareSpriteSheet( RESOURCE_PREFIX + "TeethFluorine" );
        }

        public override void Prepare()
        {
            PrepareResources();

            base.Prepare();

            // Each time the container is prepared, the phase is reset to Unknown and a new, empty
            // tooth array of Teeth.TOTAL_AMOUNT slots is made. Perform fills that array later.
            this.onPrepareDelegateList.Add( delegate() {
                this.currentProcess = Process.Unknown;
                this.teethes = new Teeth[Teeth.TOTAL_AMOUNT];

                return true;
            } );

            // OnPerform, which starts the intro voice sequence, is registered in the did-perform
            // list.
            didPerformDelegateList.Add( OnPerform );
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine( base.Perform() );

            // Pressing Escape asks for confirmation before going back to the title screen.
            Root.instance.keyEventManager.RegisterKeyUpEventHandler( this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container> );

            background = this.Instantiate<Background>();

            // Creates one tooth object per slot and stores its own index on it. The index is the
            // position used by every fixed 0–5 check in this class.
            for( int i = 0; i < teethes.Length; i ++ )
            {
                Teeth t = this.Instantiate<Teeth>();
                    t.index = i;
                    teethes[i] = t;
            }

            toolPanel      = this.Instantiate<ToolPanel>();
            toolExcavator  = this.Instantiate<ToolExcavator>();
                // The excavator starts in the Lower direction for the upper-row phase. NextProcess
                // switches it to Upper when play moves to the lower teeth.
                toolExcavator.direction = ToolExcavator.Direction.Lower;
            toolWaterCup   = this.Instantiate<ToolWaterCup>();
            toolFluorine   = this.Instantiate<ToolFluorine>();
                // Starts in the Lower direction for the upper-row coating, like the excavator. The
                // CoatFluorine transition switches it to Upper.
                toolFluorine.direction = ToolFluorine.Direction.Lower;
            water          = this.Instantiate<Water>();
            signFinger     = this.Instantiate<SignFinger>();

            this.Instantiate<Assemblies.Pavilion04.Common.ButtonPause>();

            // イベント登録
            AddEventHandler( UnityEngine.EventSystems.EventTriggerType.PointerDown, OnBeginDrag );
            // A plain tap counts as a drag start and a drag end as well. PointerDown shares
            // OnBeginDrag with BeginDrag, and PointerUp shares OnEndDrag with EndDrag.
            AddEventHandler( UnityEngine.EventSystems.EventTriggerType.BeginDrag,   OnBeginDrag );
            AddEventHandler( UnityEngine.EventSystems.EventTriggerType.Drag,        OnDrag );
            AddEventHandler( UnityEngine.EventSystems.EventTriggerType.EndDrag,     OnEndDrag );
            AddEventHandler( UnityEngine.EventSystems.EventTriggerType.PointerUp,   OnEndDrag );
        }

        void OnPerform()
        {
            // Waits one second and plays the first cleaning voice to the end, then starts the
            // second voice. Before that voice has finished, it shows the tool panel and enters
            // SelectExcavator. Input stays disabled here; the game only starts once the player
            // picks the tool, which goes through NextProcess.
            sequence.Init( "ShowCleaningContainer" )
                    .Wait( 1.0f )
                    .PlayVoice( RESOURCE_PREFIX + "VO_lets_cleaning_01" )
                    .WaitForFinishPlayVoice()
                    .PlayVoice( RESOURCE_PREFIX + "VO_lets_cleaning_02" )
                    .Add( delegate {
                        this.toolPanel.Show();
                        this.currentProcess = Process.SelectExcavator;
                    } )
                    .Run();
        }

        /// <summary>
        /// Advances the game state machine. Tool pickers call it, and so does every OnDrag event.
        /// Because of the per-drag calls, each stain and coating case first checks the tooth flags
        /// for its row and returns without doing anything until all three are set. Within this
        /// class only the Left member of each trio of states is ever assigned, so progress inside a
        /// row lives in the tooth flags, not in the enum.
        /// </summary>
        public void NextProcess()
        {
            switch( currentProcess )
            {
                // The excavator has been chosen. The panel is swapped for the tool, a finger hint
                // is shown for the first unshaved upper tooth, and drag input is enabled.
                case Process.SelectExcavator:
                {
                    currentProcess = Process.RemoveStainsOfUpperLeft;

                    toolPanel.Hide();
                    toolExcavator.Show();
                    ShowFingerSign();
                    Activate();
                }
                break;

                case Process.RemoveStainsOfUpperLeft:
                case Process.RemoveStainsOfUpperCenter:
                case Process.RemoveStainsOfUpperRight:
                {
                    // With teeth 0 and 2 shaved but tooth 1 not, this returns, and play stays on
                    // the upper row.
                    if( !teethes[0].shaved || !teethes[1].shaved || !teethes[2].shaved ) { return; }

                    ResourceLoader.instance.PlayVoice( RESOURCE_PREFIX + "VO_good" );

                    // The phase is switched before the sequence starts. Every later drag then
                    // lands in the lower-row case, whose own flag check keeps it idle until the
                    // lower teeth are done.
                    currentProcess = Process.RemoveStainsOfLowerLeft;
                    sequence.Init( "RemoveStaingsLowerTeeth" )
                            .Add( delegate {
                                ResourceLoader.instance.StopSE();
                                Deactivate();
                                HideFingerSign();
                                toolExcavator.Hide();
                                // Input is disabled and movingScreen is set before the scroll
                                // starts. This stops a pending ShaveTeeth delay from re-enabling
                                // dragging partway through the 2.5-second move.
                                movingScreen = true;
                                MoveDown();
                            } )
                            .Wait( 2.5f )
                            .PlayVoice( RESOURCE_PREFIX + "VO_next_lower_teeth" )
                            .Add( delegate {
                                movingScreen = false;
                                // After the scroll the excavator is flipped to the Upper direction
                                // for the lower teeth. Input is re-enabled and the finger now
                                // points at the first unshaved tooth among indices 3 to 5.
                                toolExcavator.direction = ToolExcavator.Direction.Upper;
                                toolExcavator.Show();
                                ShowFingerSign();
                                Activate();
                            } )
                            .Run();
                }
                break;

                case Process.RemoveStainsOfLowerLeft:
                case Process.RemoveStainsOfLowerCenter:
                case Process.RemoveStainsOfLowerRight:
                {
                    // Stain removal is finished only when teeth 3, 4 and 5 are all shaved.
                    if( !teethes[3].shaved || !teethes[4].shaved || !teethes[5].shaved ) { return; }

                    Deactivate();
                    // Setting SelectWater here also keeps ShaveTeeth's delayed callback from
                    // re-activating input. For this state ShowFingerSign falls through to index 6,
                    // whose position entry is empty, so no stroke is animated.
                    currentProcess = Process.SelectWater;
                    ShowFingerSign();

                    // The stains-removed voice plays to the end. Then the scene scrolls back up
                    // with MoveUp, a 2.5-second wait matches the move, and the rinse voice plays
                    // before the tool panel offers the water cup.
                    sequence.Init( "SelectWater" )
                            .PlayVoice( RESOURCE_PREFIX + "VO_removed_stains" )
                            .Add( delegate {
                                ResourceLoader.instance.StopSE();
                                HideFingerSign();
                                toolExcavator.Hide();
                            } )
                            .WaitForFinishPlayVoice()
                            .Add( delegate {
                                MoveUp();
                            } )
                            .Wait( 2.5f )
                            .PlayVoice( RESOURCE_PREFIX + "VO_lets_mouth_wash" )
                            .Add( delegate {
                                toolPanel.Show();
                            } )
                            .Run();

                }
                break;

                // The water cup has been chosen. The state becomes MouthWash, so ShowFingerSign
                // uses index 7, the finger stroke from (0, 0) down to (0, -450).
                case Process.SelectWater:
                {
                    toolPanel.Hide();
                    toolWaterCup.Show();
                    Activate();

                    currentProcess = Process.MouthWash;
                    ShowFingerSign();
                }
                break;

                case Process.MouthWash:
                {
                    // The rinse starts only once a drag reaches canvas y -200 or lower. A drag
                    // ending at y -150 returns here, but one at y -250 goes on to tilt the cup.
                    if( currentY > -200f ) { return; }

                    // The state is set to SelectFluorine at once, and again at the end of the
                    // sequence. For this state the finger index is 8, an empty entry, so no stroke
                    // is animated.
                    currentProcess = Process.SelectFluorine;
                    ShowFingerSign();

                    // The cup tilts, then after one second the water appears and the scene scrolls
                    // down. Four seconds later the sound stops and the scene scrolls back up.
                    // After the fluorine voice, the panel is shown.
                    sequence.Init( "MouthWash" )
                            .Add( delegate {
                                Deactivate();
                                HideFingerSign();
                                toolWaterCup.Tilt();
                            } )
                            .Wait( 1f )
                            .Add( delegate {
                                water.Show();
                                MoveDown();
                            } )
                            .Wait( 4f )
                            .Add( delegate {
                                ResourceLoader.instance.StopSE();
                                MoveUp();
                            } )
                            .Wait( 2.5f )
                            .PlayVoice( RESOURCE_PREFIX + "VO_lets_fluorine" )
                            .Add( delegate {
                                toolPanel.Show();

                                // Each tooth is switched to its fluorine images before the player
                                // can pick the coating tool.
                                for( int i = 0; i < teethes.Length; i ++ ) { teethes[i].SetImagesForFluorine(); }
                                currentProcess = Process.SelectFluorine;
                            } )
                            .Run();
                }
                break;

                // The fluorine tool has been chosen. The panel is swapped for the tool, a finger
                // hint is shown for the first uncoated upper tooth, and drag input is enabled.
                case Process.SelectFluorine:
                {
                    currentProcess = Process.CoatFluorineOfUpperLeft;

                    toolPanel.Hide();
                    toolFluorine.Show();
                    ShowFingerSign();
                    Activate();
                }
                break;

                case Process.CoatFluorineOfUpperLeft:
                case Process.CoatFluorineOfUpperCenter:
                case Process.CoatFluorineOfUpperRight:
                {
                    // Works like the stain check, but reads coatedFluorine on teeth 0 to 2.
                    if( !teethes[0].coatedFluorine || !teethes[1].coatedFluorine || !teethes[2].coatedFluorine ) { return; }

                    currentProcess = Process.CoatFluorineOfLowerLeft;
                    sequence.Init( "CoatFluorineLowerTeeth" )
                            .Add( delegate {
                                Deactivate();
                                HideFingerSign();
                                toolFluorine.Hide();
                                MoveDown();
                            } )
                            .Wait( 2.5f )
                            .Add( delegate {
                                // After the 2.5-second scroll down, the fluorine tool is flipped
                                // to the Upper direction for the lower row before input is
                                // re-enabled.
                                toolFluorine.direction = ToolFluorine.Direction.Upper;
                                toolFluorine.Show();
                                ShowFingerSign();
                                Activate();
                            } )
                            .Run();
                }
                break;

                case Process.CoatFluorineOfLowerLeft:
                case Process.CoatFluorineOfLowerCenter:
                case Process.CoatFluorineOfLowerRight:
                {
                    // Coating ends only when teeth 3, 4 and 5 are all coated. The praise voice
                    // then plays at once, outside the sequence.
                    if( !teethes[3].coatedFluorine || !teethes[4].coatedFluorine || !teethes[5].coatedFluorine ) { return; }

                    ResourceLoader.instance.PlayVoice( RESOURCE_PREFIX + "VO_most_coated_flruorine" );

                    // Finish is a final state: its case does nothing. Later drags cannot change
                    // the state again, and the finger index 15 has an empty position entry.
                    currentProcess = Process.Finish;
                    ShowFingerSign();

                    sequence.Init( "CoatedFluorine" )
                            .Add( delegate {
                                toolFluorine.Hide();
                                Deactivate();
                                HideFingerSign();
                            } )
                            .Wait( 2.5f )
                            .Add( delegate {
                                // Records that every step is complete in the shared game data,
                                // then toggles from this container to the Smile container.
                                GameData.instance.currentProcess = GameData.Process.AllClear;
                                Root.instance.ToggleContainer<Smile.Container, Container>();
                            } )
                            .Run();
                }
                break;

                case Process.Finish: break;
            }
        }

        /// <summary>
        /// ドラッグ開始処理
        /// </summary>
        /// <param name="eventData"></param>
        void OnBeginDrag( UnityEngine.EventSystems.PointerEventData eventData )
        {
            // Any touch while input is enabled hides the finger hint, so it does not cover the
            // area being worked on.
            if( disabled ) { return; }
            HideFingerSign();
        }

        /// <summary>
        /// ドラッグ中の処理
        /// </summary>
        /// <param name="eventData"></param>
        void OnDrag( UnityEngine.EventSystems.PointerEventData eventData )
        {
            if( disabled ) { return; }

            // Converts the screen position to world space, then divides by the canvas x scale to
            // get canvas-local units. These are the units used by the -200 threshold and by
            // POSITION_LIST. With a canvas scale of 0.5 and a world y of -150, the local y is
            // -300.
            Vector2 localPosition = Root.instance.camera2D.ScreenToWorldPoint( eventData.position ) / Root.instance.canvasResizer.canvas.transform.localScale.x;
            currentY              = localPosition.y;
            // Every state up to RemoveStainsOfLowerRight (value 5) drives the excavator and the
            // stain checks. Every later state drives the fluorine tool and the coating checks.
            if( currentProcess <= Process.RemoveStainsOfLowerRight )
            {
                toolExcavator.Move( localPosition );

                for( int i = 0; i < teethes.Length; i ++ ) { teethes[i].Check( localPosition ); }
            }
            else
            {
                toolFluorine.Move( localPosition );

                for( int i = 0; i < teethes.Length; i ++ ) { teethes[i].CheckCoatFluoine( localPosition ); }
            }

            // Called on every drag event. The per-row flag checks in NextProcess make most of
            // these calls return at once.
            NextProcess();
        }

        /// <summary>
        /// ドラッグ終了処理
        /// </summary>
        /// <param name="eventData"></param>
        void OnEndDrag( UnityEngine.EventSystems.PointerEventData eventData )
        {
            // Stops any scraping sound and brings the finger hint back for the current step,
            // whether or not input is enabled.
            ResourceLoader.instance.StopSE();
            ShowFingerSign();
        }

        /// <summary>
        /// These two methods are the only places in this class that flip the gate checked by the
        /// drag handlers and by SignFinger.
        /// </summary>
        void Activate()   { disabled = false; }
        void Deactivate() { disabled = true;  }

        /// <summary>
        /// Chooses which finger stroke to show. In a tooth phase it picks the first tooth in the
        /// row that is not done yet, so stain indices are 0 to 5 and coating indices are 9 to 14.
        /// In every other state the enum value itself becomes the POSITION_LIST index.
        /// </summary>
        void ShowFingerSign()
        {
            switch( currentProcess )
            {
                case Process.RemoveStainsOfUpperLeft:
                case Process.RemoveStainsOfUpperCenter:
                case Process.RemoveStainsOfUpperRight:
                {
                    if( !teethes[0].shaved ) { signFinger.Show( 0 ); }
                    else if( !teethes[1].shaved ) { signFinger.Show( 1 ); }
                    else if( !teethes[2].shaved ) { signFinger.Show( 2 ); }
                }
                break;

                case Process.RemoveStainsOfLowerLeft:
                case Process.RemoveStainsOfLowerCenter:
                case Process.RemoveStainsOfLowerRight:
                {
                    if( !teethes[3].shaved ) { signFinger.Show( 3 ); }
                    else if( !teethes[4].shaved ) { signFinger.Show( 4 ); }
                    else if( !teethes[5].shaved ) { signFinger.Show( 5 ); }
                }
                break;

                case Process.CoatFluorineOfUpperLeft:
                case Process.CoatFluorineOfUpperCenter:
                case Process.CoatFluorineOfUpperRight:
                {
                    if( !teethes[0].coatedFluorine ) { signFinger.Show( 9 ); }
                    else if( !teethes[1].coatedFluorine ) { signFinger.Show( 10 ); }
                    else if( !teethes[2].coatedFluorine ) { signFinger.Show( 11 ); }
                }
                break;

                case Process.CoatFluorineOfLowerLeft:
                case Process.CoatFluorineOfLowerCenter:
                case Process.CoatFluorineOfLowerRight:
                {
                    if( !teethes[3].coatedFluorine ) { signFinger.Show( 12 ); }
                    else if( !teethes[4].coatedFluorine ) { signFinger.Show( 13 ); }
                    else if( !teethes[5].coatedFluorine ) { signFinger.Show( 14 ); }
                }
                break;

                // For example, MouthWash (7) shows index 7, and SelectWater (6) shows index 6.
                default: signFinger.Show( (int)currentProcess ); break;
            }
        }

        /// <summary>
        /// サインを非表示
        /// </summary>
        public void HideFingerSign()
        {
            signFinger.Hide();
        }

        void MoveDown()
        {
            // Moves the background and every tooth by the same amount, taken from the background,
            // so the scene scrolls as one piece.
            float playerY = background.GetMoveY();
            background.Move( playerY );
            for( int i = 0; i < teethes.Length; i ++ ) { teethes[i].Move( playerY, 2f ); }
        }

        void MoveUp()
        {
            // Uses the same GetMoveY amount as MoveDown but negated, so when that value does not
            // change a MoveDown followed by a MoveUp returns the scene to where it started.
            float playerY = background.GetMoveY();
            background.Move( -playerY );
            for( int i = 0; i < teethes.Length; i ++ ) { teethes[i].Move( -playerY, 2f ); }
        }

        /// <summary>
        /// 汚れを削り出す演出
        /// </summary>
        /// <param name="position"></param>
        public void ShaveTeeth( Vector2 position )
        {
            // The scraping sound starts only when no sound effect is playing, so repeated calls
            // during one drag do not stack it. OnEndDrag and the phase transitions stop it again.
            if( !ResourceLoader.instance.IsPlayingSE() ) { ResourceLoader.instance.PlaySE( RESOURCE_PREFIX + "SE_shave" ); }

            // An existing ShaveTeeth sequence is stopped and removed first, so each call starts a
            // fresh half-second cooldown instead of queuing more steps.
            if( sequence.Exists( "ShaveTeeth" ) )
            {
                sequence.Load( "ShaveTeeth" ).StopImmediately();
                sequence.Remove( "ShaveTeeth" );
            }

            // Input is disabled while the excavator vibrates, and a Dirts effect is spawned at the
            // scraped position.
            sequence.InitOrLoad( "ShaveTeeth" )
                    .Add( delegate {
                        Deactivate();
                        toolExcavator.Vibrate();

                        Dirts dirts = this.Instantiate<Dirts>();
                            dirts.showPosition = position;
                    } )
                    .Wait( 0.5f )
                    .Add( delegate {
                        // After 0.5 seconds input is turned back on, except during the screen
                        // scroll or once the lower row has moved the game to SelectWater. In both
                        // of those cases the phase logic has deliberately disabled dragging.
                        if( !movingScreen && currentProcess != Process.SelectWater ) { Activate(); }
                    } )
                    .Run();
        }

        /// <summary>
        /// ピカッと光る演出
        /// </summary>
        /// <param name="showPosition"></param>
        public void ShowTwinkleShiney( Vector2 showPosition )
        {
            // Spawns a yellow sparkle effect at the given position. The effect destroys itself
            // after about three seconds.
            ParticleTwinkleShineyYellow tsy = this.Instantiate<ParticleTwinkleShineyYellow>();
                tsy.showPosition = showPosition;
        }
    }

    /// <summary>
    /// 汚れの左側
    /// </summary>
    public class DirtLeft : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
        /// <summary>
        /// Chooses between two variants of the left scraped-plaque sprite.
        /// </summary>
        int index;

        public DirtLeft() {}

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add( delegate() {
                // Random.Range with int arguments excludes its upper bound, so this gives 0 or 1,
                // plus one: 1 or 2. With index 2 the frames are "plaque_left_02_01" and
                // "plaque_left_02_02".
                index = UnityEngine.Random.Range( 0, 2 ) +1;

                // The left piece is shifted 100 units left and 50 units up from its starting
                // position.
                this.position = new Vector2( this.position.x -100f, this.position.y +50f );

                return true;
            } );
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine( base.Perform() );

            Show();
        }

        void Show()
        {
            // Shows two sprite frames for 0.1 seconds each, fades out over 0.1 seconds, then
            // destroys itself, so each piece lasts about 0.3 seconds.
            sequence.Init( "ShowLeftDirt" )
                    .Add( delegate {
                        imageName = ZennoVik.StringExtension.Sprintf( "plaque_left_{0:D2}_01", index );
                    } )
                    .Wait( 0.1f )
                    .Add( delegate {
                        imageName = ZennoVik.StringExtension.Sprintf( "plaque_left_{0:D2}_02", index );
                    } )
                    .Wait( 0.1f )
                    .FadeOutWithWait( this, 0.1f )
                    .Add( delegate {
                        UnityEngine.Object.Destroy( this.gameObject );
                    } )
                    .Run();
        }
    }

    /// <summary>
    /// 汚れの右側
    /// </summary>
    public class DirtRight : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
        int index;

        public DirtRight() {}

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add( delegate() {
                // Uses the same 1-or-2 variant choice as DirtLeft, for the right-hand sprite
                // names.
                index = UnityEngine.Random.Range( 0, 2 ) +1;

                // Shifted to mirror the left piece: 100 units right and 50 units down from its
                // starting position.
                this.position = new Vector2( this.position.x +100f, this.position.y -50f );

                return true;
            } );
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine( base.Perform() );

            Show();
        }

        void Show()
        {
            // Uses the same two-frame, fade and destroy timing as the left piece.
            sequence.Init( "ShowRightDirt" )
                    .Add( delegate {
                        imageName = ZennoVik.StringExtension.Sprintf( "plaque_right_{0:D2}_01", index );
                    } )
                    .Wait( 0.1f )
                    .Add( delegate {
                        imageName = ZennoVik.StringExtension.Sprintf( "plaque_right_{0:D2}_02", index );
                    } )
                    .Wait( 0.1f )
                    .FadeOutWithWait( this, 0.1f )
                    .Add( delegate {
                        UnityEngine.Object.Destroy( this.gameObject );
                    } )
                    .Run();
        }
    }

    /// <summary>
    /// 汚れ
    /// </summary>
    public class Dirts : ZennoVik.Assemblies.Core.Rect
    {
        /// <summary>
        /// Stays at zero until the spawner sets it. The prepare step treats zero as "not set yet".
        /// </summary>
        private Vector2 _showPosition = Vector2.zero;
        public Vector2 showPosition
        {
            get { return _showPosition; }
            set
            {
                if( _showPosition != value )
                {
                    _showPosition = value;
                }
            }
        }

        public Dirts() {}

        /// <summary>
        /// 準備メソッド
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add( delegate() {
                // The prepare step returns false while showPosition is still zero. A scrape at
                // exactly the canvas origin looks the same as an unset position.
                if( showPosition == Vector2.zero ) { return false; }

                position = showPosition;

                return true;
            } );
        }

        /// <summary>
        /// 実行メソッド
        /// </summary>
        /// <returns></returns>
        public override IEnumerator Perform()
        {
            yield return StartCoroutine( base.Perform() );

            // 歯垢削るエフェクト左右
            this.Instantiate<DirtLeft>();
            // Spawns one left and one right plaque piece under this object. Their offsets are
            // applied from where this object was placed.
            this.Instantiate<DirtRight>();
        }
    }

    /// <summary>
    /// ピカピカエフェクト
    /// </summary>
    public class ParticleTwinkleShineyYellow : ZennoVik.Assemblies.Core.Particle
    {
        private Vector2 _showPosition = Vector2.zero;
        public Vector2 showPosition
        {
            get { return _showPosition; }
            set
            {
                if( _showPosition != value )
                {
                    _showPosition = value;
                }
            }
        }

        public ParticleTwinkleShineyYellow() {}

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add( delegate() {
                // Uses the same zero-means-unset rule as Dirts, so the sparkle must be given a
                // non-zero position.
                if( showPosition == Vector2.zero ) { return false; }

                position = showPosition;

                return true;
            } );
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine( base.Perform() );
            
            // Plays the effect for two seconds, stops it, and waits one more second before
            // destroying its object.
            uParticle.Play();
            yield return new WaitForSeconds( 2f );
            uParticle.Stop();
            yield return new WaitForSeconds( 1f );
            UnityEngine.Object.Destroy( this.gameObject );
        }
    }

    // 次の指サイン
    public class SignFinger : ZennoVik.Assemblies.Core.Image, ZennoVik.Assemblies.Core.IAssemblySprite
    {
        /// <summary>
        /// Each index matches a Process value or a finger index from ShowFingerSign. A two-point
        /// entry is a start and end position for the finger stroke, in canvas units. An empty entry
        /// makes SignFinger skip the stroke for that step.
        /// </summary>
        static List<Vector3[]> POSITION_LIST = new List<Vector3[]>
                                                {
                                                    new Vector3[] { new Vector3( -700f, -450f, 0f ), new Vector3( -450f,  100f, 0f )    }, // 上の歯の汚れを掃除することをすすめる左
                                                    new Vector3[] { new Vector3( -250f,  200f, 0f ), new Vector3(  320f,  200f, 0f )    }, // 上の歯の汚れを掃除することをすすめる前
                                                    new Vector3[] { new Vector3(  500f,  100f, 0f ), new Vector3(  750f, -450f, 0f )    }, // 上の歯の汚れを掃除することをすすめる右
                                                    new Vector3[] { new Vector3( -700f,  350f, 0f ), new Vector3( -450f, -250f, 0f )    }, // 下の歯の汚れを掃除することをすすめる左
                                                    new Vector3[] { new Vector3( -280f, -350f, 0f ), new Vector3(  320f, -350f, 0f )    }, // 下の歯の汚れを掃除することをすすめる前
                                                    new Vector3[] { new Vector3(  500f, -250f, 0f ), new Vector3(  750f,  300f, 0f )    }, // 下の歯の汚れを掃除することをすすめる右
                                                    new Vector3[] { },                                                                    // 下の歯の汚れを掃除を終了
                                                    new Vector3[] { new Vector3(    0f,    0f, 0f ), new Vector3(    0f, -450f, 0f )    }, // 歯磨き選択をすすめる
                                                    new Vector3[] { },                                                                    // コップ傾けて薬洗い流す終了
                                                    new Vector3[] { new Vector3( -700f, -450f, 0f ), new Vector3( -450f,  100f, 0f )    }, // 上の歯のフッ素塗ることをすすめる左
                                                    new Vector3[] { new Vector3( -250f,  200f, 0f ), new Vector3(  320f,  200f, 0f )    }, // 上の歯のフッ素塗ることをすすめる前
                                                    new Vector3[] { new Vector3(  500f,  100f, 0f ), new Vector3(  750f, -450f, 0f )    }, // 上の歯のフッ素塗ることをすすめる右
                                                    new Vector3[] { new Vector3( -700f,  350f, 0f ), new Vector3( -450f, -250f, 0f )    }, // 下の歯のフッ素塗ることをすすめる左
                                                    new Vector3[] { new Vector3( -280f, -350f, 0f ), new Vector3(  320f, -350f, 0f )    }, // 下の歯のフッ素塗ることをすすめる前
                                                    new Vector3[] { new Vector3(  500f, -250f, 0f ), new Vector3(  750f,  300f, 0f )    }, // 下の歯のフッ素塗ることをすすめる右
                                                    new Vector3[] { }                                                                     // 下の歯のフッ素塗ることを終了
                                                };

        /// <summary>
        /// The step index most recently passed to Show. The sequence reads it each time it runs, so
        /// changing it redirects the next stroke.
        /// </summary>
        int currentProcessIndex;

        public SignFinger() {}

        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add( delegate() {
                return true;
            } );
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine( base.Perform() );

            sequence.InitOrLoad( "ShowFingerSign", true )
                    .Add( delegate {
                        // A stroke is drawn only while the container accepts input and the entry
                        // has exactly two points. The finger jumps to the first point at 0.8
                        // alpha, then eases to the second point over 2 seconds.
                        if( !Container.instance.disabled && POSITION_LIST[currentProcessIndex].Length == 2 )
                        {
                            alpha = 0.8f;

                            position = (Vector2)POSITION_LIST[currentProcessIndex][0];
                            MoveTo( POSITION_LIST[currentProcessIndex][1]
                                  , 2.0f
                                  , ZennoVik.Tweens.EaseType.easeOutQuad
                                  , ZennoVik.Tweens.LoopType.none
                                  );
                        }
                    } )
                    .Wait( 2.05f ) // モーションの再生時間に合わせた
                    .Run();
        }

        /// <summary>
        /// 指を表示する
        /// </summary>
        /// <param name="currentProcessIndex"></param>
        public void Show( int currentProcessIndex )
        {
            // Only records which stroke to use. The finger becomes visible when the Perform
            // sequence next runs and the conditions above hold.
            this.currentProcessIndex = currentProcessIndex;
        }

        /// <summary>
        /// 指を非表示
        /// </summary>
        public void Hide()
        {
            // Hides the finger by making it fully transparent. The next stroke sets alpha back to
            // 0.8.
            this.alpha = 0f;
        }
    }
}
