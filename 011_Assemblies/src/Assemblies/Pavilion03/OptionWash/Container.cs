/*
 * Runs the wash screen from start to finish as a chain of steps, each started by the previous step
 * or by a tap. After the opening voice, the detergent button is offered. Its tap calls
 * PutDetergent, which then offers the wash button. That tap calls Wash, which offers the water
 * button, and that tap calls Water. Water enables towel wiping, and each cleared drop reports to
 * Wiped. The buttons and drops reach this object through the static instance that Awake sets. The
 * drag handlers share the disabled and dragging flags, and wipedAmount counts the cleared drops.
 */
using System.Collections;
using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using Models.Pavilion03;
using UnityEngine;
using UnityEngine.EventSystems;
using ParticleTwinkleWhite = Assemblies.Pavilion03.Common.ParticleTwinkleWhite;
using ParticleTwinkleYellow = Assemblies.Pavilion03.Common.ParticleTwinkleYellow;

namespace Assemblies.Pavilion03.OptionWash
{
    public class Container : ZennoVik.Assemblies.Core.Container
    {
        public const string RESOURCE_PREFIX = "Pavilion03/OptionWash/";
        
        /// <summary>
        /// Set in Awake so that buttons and drops can call back through Container.instance.
        /// </summary>
        private static Container _instance = null;

        /// <summary>
        /// True between a pointer press or drag start and its release. It keeps the towel following
        /// the pointer only during one gesture.
        /// </summary>
        private bool dragging;

        /// <summary>
        /// Counts the drops that have reported through Wiped.
        /// </summary>
        private int wipedAmount;

        private Car car;
        private Towel towel;
        private Water water;
        private Detergent detergent;
        private Brush brush;
        private Bubbles bubbles;
        
        private ButtonDetergent buttonDetergent;
        private ButtonWash buttonWash;
        private ButtonWater buttonWater;
        
        private Common.Balloon balloon;
        private ParticleTwinkleWhite particleTwinkleWhite;
        private ParticleTwinkleYellow particleTwinkleYellow;
        private Common.ButtonPause buttonPause;
        
        public static Container instance
        {
            get { return _instance; }
        }
        
        public override void Awake()
        {
            _instance = this;
        }

        private void PrepareResources()
        {
            AddPrepareAudioItem("Pavilion03/Common/SE_finish");
            
            AddPrepareAudioItem("Pavilion03/OptionWash/VO_finish");
            AddPrepareAudioItem("Pavilion03/OptionWash/VO_good");
            AddPrepareAudioItem("Pavilion03/OptionWash/VO_lets_detergent");
            AddPrepareAudioItem("Pavilion03/OptionWash/VO_lets_wash");
            AddPrepareAudioItem("Pavilion03/OptionWash/VO_lets_wipe");
            AddPrepareAudioItem("Pavilion03/OptionWash/VO_more");
            AddPrepareAudioItem("Pavilion03/OptionWash/VO_ready");
            AddPrepareAudioItem("Pavilion03/OptionWash/VO_water");
            
            AddPrepareAudioItem("Pavilion03/OptionWash/SE_detergent");
            AddPrepareAudioItem("Pavilion03/OptionWash/SE_wash");
            AddPrepareAudioItem("Pavilion03/OptionWash/SE_water");
            AddPrepareAudioItem("Pavilion03/OptionWash/SE_wipe");
            
            // The car and water-drop assets depend on the current car model, so they must match
            // the names that Car and the WaterDrop classes build in their own Prepare.
            AddPrepareRawImage("Pavilion03/Common/" + string.Format("car_{0:D2}", Models.Pavilion03.Car.instance.index));
            AddPrepareRawImage(RESOURCE_PREFIX + "background");
            AddPrepareRawImage(RESOURCE_PREFIX + "detergent");
            AddPrepareRawImage(RESOURCE_PREFIX + "water");
            
            AddPrepareSpriteSheet("Pavilion03/Common/Parts01");
            AddPrepareSpriteSheet(RESOURCE_PREFIX + "Parts01");
            // The model value is offset by one, so model 0 loads WaterDrop_01.
            AddPrepareSpriteSheet(RESOURCE_PREFIX + string.Format("WaterDrop_{0:D2}", (int)Models.Pavilion03.Car.instance.model + 1));
        }
        
        public override void Prepare()
        {
            // Resources are queued before base.Prepare runs.
            PrepareResources();
            
            base.Prepare();

            onPrepareDelegateList.Add(delegate
            {
                return true;
            });
            
            // OnPerform is registered here, so the opening sequence starts through the did-perform
            // list rather than from Perform itself.
            didPerformDelegateList.Add(OnPerform);
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());
            
            // Escape opens the back-to-title confirmation for as long as this container is
            // registered.
            Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);

            Instantiate<Background>();
            
            // The references are kept so the step methods below can drive each part.
            car = Instantiate<Car>();
            towel = Instantiate<Towel>();
            detergent = Instantiate<Detergent>();
            water = Instantiate<Water>();
            brush = Instantiate<Brush>();
            bubbles = Instantiate<Bubbles>();
            
            buttonDetergent = Instantiate<ButtonDetergent>();
            buttonWash = Instantiate<ButtonWash>();
            buttonWater = Instantiate<ButtonWater>();
            
            balloon = Instantiate<Common.Balloon>();
            particleTwinkleWhite = Instantiate<ParticleTwinkleWhite>();
            particleTwinkleYellow = Instantiate<ParticleTwinkleYellow>();
            buttonPause = Instantiate<Common.ButtonPause>();
            
            AddEventHandler(EventTriggerType.BeginDrag, OnBeginDrag);
            // PointerDown and PointerUp are routed to the same handlers as the drag events, so a
            // plain press also moves the towel. The dragging flag stops the second start when both
            // PointerDown and BeginDrag fire.
            AddEventHandler(EventTriggerType.PointerDown, OnBeginDrag);
            AddEventHandler(EventTriggerType.Drag, OnDrag);
            AddEventHandler(EventTriggerType.EndDrag, OnEndDrag);
            AddEventHandler(EventTriggerType.PointerUp, OnEndDrag);
        }

        private void OnPerform()
        {
            // Shows the balloon, waits one second, plays the prompt voice, then makes the
            // detergent button pulse and accept taps.
            sequence
                .Init("ShowOptionWashScreen")
                .Add(delegate { balloon.Show(); })
                .Wait(1.0f)
                .PlayVoice("Pavilion03/OptionWash/VO_lets_detergent")
                .Add(delegate
                {
                    buttonDetergent.Pump();
                    buttonDetergent.Activate();
                })
                .Run();
        }
        
        public void PutDetergent()
        {
            sequence
                .Init("PutDetergent")
                .Add(delegate
                {
                    // The button is locked first so a second tap cannot restart this sequence
                    // while the detergent animation runs.
                    buttonDetergent.Deactivate();
                    buttonDetergent.Stop();
                    
                    detergent.Show();
                })
                .Wait(5.0f)
                .Add(delegate
                {
                    ResourceLoader.instance.PlaySE("Pavilion03/Common/SE_finish");
                })
                .PlayVoice("Pavilion03/OptionWash/VO_ready")
                .Add(delegate
                {
                    // Puts the detergent button back to its unlit image while the bubbles start.
                    buttonDetergent.Disable();
                    
                    bubbles.Pump();
                })
                .WaitForFinishPlayVoice()
                .Wait(0.5f)
                .PlayVoice("Pavilion03/OptionWash/VO_lets_wash")
                .Add(delegate
                {
                    buttonWash.Pump();
                    buttonWash.Activate();
                })
                .Run();
        }
        
        public void Wash()
        {
            sequence
                .Init("Wash")
                .Add(delegate
                {
                    buttonWash.Deactivate();
                    buttonWash.Stop();
                    
                    // The brush appears together with the VO_good voice.
                    brush.Show();
                })
                .PlayVoice("Pavilion03/OptionWash/VO_good")
                .Wait(7.0f)
                .PlayVoice("Pavilion03/OptionWash/VO_water")
                .Add(delegate
                {
                    // Cuts off any sound effect still playing before the water button is offered.
                    ResourceLoader.instance.StopSE();
                    
                    buttonWash.Disable();
                    
                    buttonWater.Pump();
                    buttonWater.Activate();
                })
                .Run();
        }
        
        public void Water()
        {
            sequence
                .Init("Water")
                .Add(delegate
                {
                    buttonWater.Deactivate();
                    buttonWater.Stop();
                    
                    // Water takes five seconds to fall through the screen. The three-second wait
                    // and the two-second wait below add up to that time.
                    water.Show();
                })
                .Wait(3.0f)
                .Add(delegate
                {                    
                    detergent.Hide();
                    bubbles.Hide();
                    
                    // Detergent and bubbles are cleared and the drops shown while the water is
                    // still on screen.
                    car.ShowWaterDrops();
                })
                .Wait(2.0f)
                .PlayVoice("Pavilion03/OptionWash/VO_more")
                .Add(delegate
                {
                    ResourceLoader.instance.StopSE();
                    
                    // All three buttons fade out, since none is needed for the wiping step.
                    buttonDetergent.Hide();
                    buttonWash.Hide();
                    buttonWater.Hide();
                })
                .WaitForFinishPlayVoice()
                .Wait(0.5f)
                .PlayVoice("Pavilion03/OptionWash/VO_lets_wipe")
                .Add(delegate
                {
                    towel.Show();
                    
                    // Wiping stays ignored until here, because disabled starts as true.
                    Activate();
                })
                .Run();
        }
        
        public void Wiped()
        {
            wipedAmount++;

            // An exact match starts the ending once, even if further calls arrive. With three
            // drops, the third report triggers it.
            if (wipedAmount == Car.WATER_DROP_AMOUNT)
            {
                sequence
                    .Init("WipedAllWaterDrops")
                    .Add(delegate
                    {            
                        // The pause button is removed as the ending begins.
                        Destroy(buttonPause.gameObject);
                        
                        // Turns off towel input so further drags cannot move the towel during the
                        // ending.
                        Deactivate();
                        towel.Hide();
                        particleTwinkleWhite.Play();
                        particleTwinkleYellow.Play();
                    })
                    .PlaySE("Pavilion03/Common/SE_finish")
                    .PlayVoice("Pavilion03/OptionWash/VO_finish")
                    .Wait(6.0f)
                    .Add(delegate
                    {
                        // Marks the order as complete and then switches to the Order container.
                        // The six-second wait before this covers the finish sound and voice.
                        GameData.instance.process = GameData.Process.OrderComplete;
                        
                        Root.instance.ToggleContainer<Assemblies.Pavilion03.Order.Container, Container>();
                    })
                    .Run();
            }
        }

        private Vector2 GetCurrentPosition(PointerEventData eventData)
        {
            // Converts the screen point through the 2D camera, then divides by the canvas x scale
            // to remove the canvas scaling before the value is used as a towel or wipe position.
            return Root.instance.camera2D.ScreenToWorldPoint(eventData.position) / Root.instance.canvasResizer.canvas.transform.localScale.x;
        }

        /// <summary>
        /// Starts true, so every pointer handler returns early until Water calls Activate.
        /// </summary>
        private bool disabled = true;
        
        private void Activate()
        {
            disabled = false;
        }
        
        private void Deactivate()
        {
            disabled = true;
        }
        
        private void OnBeginDrag(PointerEventData eventData)
        {
            // Ignores input when wiping is off, and also ignores a second start, such as BeginDrag
            // arriving after PointerDown for the same gesture.
            if (disabled || dragging)
            {
                return;
            }
            
            dragging = true;
            
            // The towel jumps to the press point, but nothing is wiped until the pointer moves.
            towel.Move(GetCurrentPosition(eventData));
        }

        private void OnDrag(PointerEventData eventData)
        {
            if (disabled || !dragging)
            {
                return;
            }
            
            // The same point moves the towel and is tested against the drops, so the wipe happens
            // where the towel is drawn.
            towel.Move(GetCurrentPosition(eventData));
            
            car.Wipe(GetCurrentPosition(eventData));
        }

        private void OnEndDrag(PointerEventData eventData)
        {
            if (disabled || !dragging)
            {
                return;
            }
            
            // Only the flag is cleared; the towel stays at its last position.
            dragging = false;
        }
    }
}
