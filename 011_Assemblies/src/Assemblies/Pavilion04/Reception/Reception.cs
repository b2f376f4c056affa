/*
 * Runs the reception scene of pavilion 04 in one of two modes chosen by GameData.currentProcess.
 * In Welcome the patient arrives and is sent on to the sit-down container. In Payment the visit
 * ends with checkout, an app link or offline advert, and end and replay buttons. Awake,
 * PrepareResources, Perform and OnPerform each branch on that same process, so the assets loaded,
 * the objects created and the sequence run must stay in step. ButtonEnd and ButtonReplay ignore
 * taps until Show has run and act on only one accepted tap each.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.UI.CommonLinks;
using ZennoVik.Utilities;
using JalsaTia.Common.Projects.Application.Enumerates;
using JalsaTia.Legacy.Common;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion04.Reception
{
  //--------------------------------

  public class AppLink : ZennoVik.UI.CommonLinks.AppLink
  {
    /// <summary>
    /// Fail-over URLs containing this scheme are routed through PavilionLoader instead of the base
    /// Open.
    /// </summary>
    private const string CUSTOM_URL_SCHEMA = "jalsatia://";

    /// <summary>
    /// PlayerPrefs key that receives the last path segment of such a URL.
    /// </summary>
    private const string PREFS_KEY_DIRECT_LAUNCH = "DirectLaunch";

    public override void Prepare()
    {
      type = Type.DentistPayment;
      mode = Mode.Banner;
      base.Prepare();

      onPrepareDelegateList.Add(() =>
      {
        return true;
      });
    }

    public override IEnumerator Perform()
    {
      yield return base.Perform();
    }

    public override void Open()
    {
      if (urlFailover.Contains(CUSTOM_URL_SCHEMA))
      {
        PlayerPrefs.SetString(PREFS_KEY_DIRECT_LAUNCH, urlFailover.Split(new char[] { '/' }).Last());
        // The preference is saved before the URI is loaded.
        PlayerPrefs.Save();

        PavilionLoader.LoadWithURI(new Uri(urlFailover));
      }
      else
      {
        // URLs without the scheme use the base link behaviour.
        base.Open();
      }
    }
  }

  //--------------------------------

  public class Background : Image, IAssemblyRawImage
  {
    public override void Prepare()
    {
      base.Prepare();

      onPrepareDelegateList.Add(() =>
      {
        return true;
      });
    }

    public override IEnumerator Perform()
    {
      yield return base.Perform();
    }
  }

  //--------------------------------

  public class Balloon : ZennoVik.Assemblies.Core.Rect
  {
    public override void Prepare()
    {
      base.Prepare();

      onPrepareDelegateList.Add(() =>
      {
        AddCanvasGroup();

        return true;
      });

      // Returns false until uCanvasGroup is set, which holds preparation back until the group
      // added by the delegate above exists.
      onPrepareDelegateList.Add(() =>
      {
        if (uCanvasGroup == null)
        {
          return false;
        }

        return true;
      });
    }

    public override IEnumerator Perform()
    {
      yield return base.Perform();

      // Frame and registration card are created only after the balloon itself has performed.
      Instantiate<BalloonFrame>();
      Instantiate<BalloonRegistrationCard>();
    }

    public void Show()
    {
      ResourceLoader.instance.PlaySE("Pavilion04/Reception/SE_balloon", true);
      FadeIn(0.5f, EaseType.easeInOutSine, LoopType.none);
    }

    public void Hide()
    {
      FadeOut(0.5f, EaseType.easeInOutSine, LoopType.none);
    }
  }

  //--------------------------------

  public class BalloonFrame : Image, IAssemblySprite
  {
    public override void Prepare()
    {
      base.Prepare();

      onPrepareDelegateList.Add(() =>
      {
        return true;
      });
    }

    public override IEnumerator Perform()
    {
      yield return base.Perform();
    }
  }

  //--------------------------------

  public class BalloonRegistrationCard : Image, IAssemblySprite
  {
    public override void Prepare()
    {
      base.Prepare();

      onPrepareDelegateList.Add(() =>
      {
        return true;
      });
    }

    public override IEnumerator Perform()
    {
      yield return base.Perform();
    }
  }

  //--------------------------------

  public class ButtonEnd : Image, IAssemblySprite
  {
    /// <summary>
    /// Becomes true in Show. Taps before that are ignored even if the button is visible.
    /// </summary>
    private bool ready;

    /// <summary>
    /// Set on the first accepted tap and never cleared here, so the button acts at most once.
    /// </summary>
    private bool pressed;

    public override void Prepare()
    {
      base.Prepare();

      onPrepareDelegateList.Add(() =>
      {
        // Adds half the button's height to y: a 120-unit-tall button moves by 60.
        position = new Vector2(position.x, position.y + rect.sizeDelta.y / 2f);

        return true;
      });
    }

    public override IEnumerator Perform()
    {
      yield return base.Perform();

      AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
    }

    public void Show()
    {
      FadeIn(0.5f, EaseType.easeInOutSine, LoopType.none);
      ready = true;
    }

    private void OnPointerDown(PointerEventData eventData)
    {
      if (!ready || pressed)
      {
        return;
      }
      pressed = true;

      // Plays the press sound, springs from 0.8 back to full scale over a second, waits 0.5
      // seconds, then leaves the pavilion.
      sequence.InitOrLoad("FinishPavilion04")
        .PlaySE("Pavilion04/Common/SE_button")
        .Add(() =>
        {
          scale = new Vector3(0.8f, 0.8f, 0.8f);
        })
        .ScaleToWithWait(this, new Vector3(1f, 1f, 1f), 1.0f, EaseType.easeOutElastic, LoopType.none)
        .Wait(0.5f)
        .Add(() =>
        {
          // The launch mode is set before PavilionLoader.Load so it is in place when the other
          // project loads.
          SingletonMonoBehaviour<Models.Main.Top>.instance.launchMode = Models.Main.Top.LaunchMode.Menu;

          PavilionLoader.Load(ProjectName.ZENNOVIK_BABY_GIRLS);
        })
        .Run();
    }
  }

  //--------------------------------

  public class ButtonReplay : Image, IAssemblySprite
  {
    /// <summary>
    /// Same gating as ButtonEnd: ready is set by Show, and pressed is set once on the first
    /// accepted tap.
    /// </summary>
    private bool ready;

    private bool pressed;

    public override void Prepare()
    {
      base.Prepare();

      onPrepareDelegateList.Add(() =>
      {
        position = new Vector2(position.x, position.y + rect.sizeDelta.y / 2f);

        return true;
      });
    }

    public override IEnumerator Perform()
    {
      yield return base.Perform();

      AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
    }

    public void Show()
    {
      FadeIn(0.5f, EaseType.easeInOutSine, LoopType.none);
      ready = true;
    }

    private void OnPointerDown(PointerEventData eventData)
    {
      if (!ready || pressed)
      {
        return;
      }
      pressed = true;
      
      // The tap is logged as an analytics event before the press animation starts.
      SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(
        GoogleAnalyticsManager.EventAction.Tap,
        "Pavilion:04:Reception:Button:Replay",
        0)
      ;

      sequence.InitOrLoad("ReplayPavilion04")
        .PlaySE("Pavilion04/Common/SE_button")
        .Add(() =>
        {
          scale = new Vector3(0.8f, 0.8f, 0.8f);
        })
        .ScaleToWithWait(this, new Vector3(1f, 1f, 1f), 1.0f, EaseType.easeOutElastic, LoopType.none)
        .Wait(0.5f)
        .Add(() =>
        {
          SingletonMonoBehaviour<Models.Main.Top>.instance.launchMode = Models.Main.Top.LaunchMode.Menu;

          // Unlike ButtonEnd, this stays in the pavilion by switching back to its title container.
          Root.instance.ToggleContainer<Assemblies.Pavilion04.Title.Container, Container>();
        })
        .Run();
    }
  }

  //--------------------------------

  public class Container : ZennoVik.Assemblies.Core.Container
  {
    /// <summary>
    /// Holds the most recently awakened reception container.
    /// </summary>
    private static Container _instance = null;

    public static Container instance
    {
      get { return _instance; }
    }

    public const string RESOURCE_PREFIX = "Pavilion04/Reception/";

    // 患者.
    private Patient patient;

    // 扉.
    private Door door;

    // 患者の手.
    private PatientHand patientHand;

    // 歯科医.
    private Doctor doctor;

    // オーバレイ.
    private Overlay overlay;

    // 終了ボタン.
    private ButtonEnd buttonEnd;

    // 再挑戦ボタン.
    private ButtonReplay buttonReplay;

    public override void Awake()
    {
      _instance = this;

      // Only Welcome resets the patient model. Payment keeps it, so the voices and sprites match
      // the patient from the same visit.
      switch (Models.Pavilion04.GameData.instance.currentProcess)
      {
        case Models.Pavilion04.GameData.Process.Welcome:
          Models.Pavilion04.Patient.instance.Initialize();
          break;
      }
    }

    private void PrepareResources()
    {
      AddPrepareAudioItem("Pavilion04/Reception/BGM_reception");
      AddPrepareRawImage("Pavilion04/Reception/background");
      AddPrepareRawImage("Pavilion04/Reception/counter");
      AddPrepareSpriteSheet("Pavilion04/Common/Parts01");
      AddPrepareSpriteSheet("Pavilion04/Reception/Parts01");
      AddPrepareSpriteSheet(Models.Pavilion04.Patient.instance.spriteSheetNameOfVisit);

      switch (Models.Pavilion04.GameData.instance.currentProcess)
      {
        case Models.Pavilion04.GameData.Process.Welcome:
          AddPrepareAudioItem("Pavilion04/Reception/VO_lets_go");
          // The voice name uses the patient's type string, so a type string of boy loads
          // Pavilion04/Reception/VO_please_boy.
          AddPrepareAudioItem(RESOURCE_PREFIX + ZennoVik.StringExtension.Sprintf("VO_please_{0}", Models.Pavilion04.Patient.instance.typeLowerString));
          AddPrepareAudioItem("Pavilion04/Reception/VO_registration_card");
          AddPrepareAudioItem("Pavilion04/Reception/VO_welcome");
          break;
        // Payment also needs the roulette and second reception sprite sheets, which are used only
        // in this mode.
        case Models.Pavilion04.GameData.Process.Payment:
          AddPrepareAudioItem("Pavilion04/Reception/VO_check");
          AddPrepareAudioItem("Pavilion04/Reception/VO_check_order");
          AddPrepareAudioItem("Pavilion04/Reception/VO_finish");
          AddPrepareAudioItem("Pavilion04/Reception/VO_good_luck");
          AddPrepareAudioItem(RESOURCE_PREFIX + ZennoVik.StringExtension.Sprintf("VO_thanks_{0}", Models.Pavilion04.Patient.instance.typeLowerString));
          AddPrepareSpriteSheet("Pavilion04/Roulette/Parts01");
          AddPrepareSpriteSheet("Pavilion04/Reception/Parts02");
          break;
      }
    }

    public override void Prepare()
    {
      PrepareResources();
      base.Prepare();

      onPrepareDelegateList.Add(() =>
      {
        return true;
      });

      didPerformDelegateList.Add(OnPerform);
    }

    public override IEnumerator Perform()
    {
      yield return base.Perform();
      
      // The logged view name tells the welcome visit apart from the finishing visit.
      switch (Models.Pavilion04.GameData.instance.currentProcess)
      {
        case Models.Pavilion04.GameData.Process.Welcome:
          SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(
            GoogleAnalyticsManager.EventAction.View,
            "Pavilion:04:Reception",
            0
          );
          break;
        case Models.Pavilion04.GameData.Process.Payment:
          SingletonMonoBehaviour<GoogleAnalyticsManager>.instance.LogEvent(
            GoogleAnalyticsManager.EventAction.View,
            "Pavilion:04:Reception:Finish",
            0
          );
          break;
      }

      ResourceLoader.instance.PlayBGM("Pavilion04/Reception/BGM_reception", false, 0f, 0.5f);

      // Escape asks to return to the title while this container is active.
      Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);

      Instantiate<Background>();
      Instantiate<Poster>();
      patient = Instantiate<Patient>();
      door = Instantiate<Door>();
      Instantiate<Counter>();
      patientHand = Instantiate<PatientHand>();
      doctor = Instantiate<Doctor>();

      // Welcome gets a pause button. Payment instead creates the overlay and both buttons, so
      // overlay, buttonEnd and buttonReplay are set only in Payment mode, and only
      // ShowReceptionForPayment uses them.
      if (Models.Pavilion04.GameData.instance.currentProcess == Models.Pavilion04.GameData.Process.Welcome)
      {
        Instantiate<Pavilion04.Common.ButtonPause>();
      }
      else
      {
        overlay = Instantiate<Overlay>();
        buttonEnd = Instantiate<ButtonEnd>();
        buttonReplay = Instantiate<ButtonReplay>();
      }
    }

    private void OnPerform()
    {
      // Starts the timed sequence that matches the mode Perform built the scene for.
      switch (Models.Pavilion04.GameData.instance.currentProcess)
      {
        case Models.Pavilion04.GameData.Process.Welcome:
          ShowReceptionForWelcome();
          break;
        case Models.Pavilion04.GameData.Process.Payment:
          ShowReceptionForPayment();
          break;
      }
    }

    private void ShowReceptionForWelcome()
    {
      // The waits add up to 1 + 1.5 + 1 + 3.5 + 4 + 3.5 + 0.5 + 3.5 + 0.5 + 2 = 21 seconds before
      // the sit-down container takes over.
      sequence.Init("ShowReceptionContainerForWelcome")
        .Wait(1f)
        .Add(() =>
        {
          door.Open();
        })
        .Wait(1.5f)
        .Add(() =>
        {
          patient.Visit();
        })
        .Wait(1f)
        .Add(() =>
        {
          // The greeting starts and the door closes one second after the patient begins the visit.
          doctor.PlayVoiceWelcome();
          door.Close();
        })
        .Wait(3.5f)
        .Add(() =>
        {
          doctor.PlayVoiceRegistration();
          doctor.ShowBalloon();
        })
        .Wait(4f)
        .Add(() =>
        {
          // The balloon closes as the patient answers and the hand appears. The hand is hidden 3.5
          // seconds later.
          doctor.HideBalloon();
          patient.PlayVoicePlease();
          patientHand.Show();
        })
        .Wait(3.5f)
        .Add(() =>
        {
          patientHand.Hide();
        })
        .Wait(0.5f)
        .Add(() =>
        {
          doctor.PlayVoiceLetsGo();
        })
        .Wait(3.5f)
        .Add(() =>
        {
          // The patient leaves half a second before the doctor does.
          patient.LetsGo();
        })
        .Wait(0.5f)
        .Add(() =>
        {
          doctor.LetsGo();
        })
        .Wait(2f)
        .Add(() =>
        {
          Root.instance.ToggleContainer<Pavilion04.SitDown.Container,Container>();
        })
        .Run();
    }

    private void ShowReceptionForPayment()
    {
      // Voices followed by WaitForFinishPlayVoice hold the sequence until they end. The
      // check-order and check voices are not awaited, so the steps after them start while they
      // play.
      sequence.Init("ShowReceptionContainerForPayment")
        .Wait(1)
        .PlayVoice("Pavilion04/Reception/VO_thanks_for_your_hard_work")
        .WaitForFinishPlayVoice()
        .Wait(1)
        .PlayVoice("Pavilion04/Reception/VO_check_order")
        .Wait(1.5f)
        .Add(() =>
        {
          doctor.ShowBalloon();
        })
        .Wait(3f)
        .Add(() =>
        {
          doctor.CheckOrder();
        })
        .Wait(2f)
        .PlayVoice("Pavilion04/Reception/VO_finish")
        .WaitForFinishPlayVoice()
        .Add(() =>
        {
          doctor.HideBalloon();
        })
        .Wait(1)
        .PlayVoice(RESOURCE_PREFIX + ZennoVik.StringExtension.Sprintf("VO_thanks_{0}", Models.Pavilion04.Patient.instance.typeLowerString))
        .WaitForFinishPlayVoice()
        .Wait(2)
        .PlayVoice("Pavilion04/Reception/VO_check")
        .Add(() =>
        {
          doctor.ShowOrderSheet();
        })
        .Wait(4f)
        .PlaySE("Pavilion04/Reception/SE_pos")
        .Wait(1.5f)
        .PlaySE("Pavilion04/Reception/SE_return_coins")
        .Wait(1f)
        .PlayVoice("Pavilion04/Reception/VO_good_luck")
        .WaitForFinishPlayVoice()
        .Add(() =>
        {
          // An app link appears when HTTP reports a connection, and an offline advert appears
          // otherwise. The buttons accept taps only after the Show calls below set ready.
          if (HTTP.isConnected)
          {
            Instantiate<AppLink>();
          }
          else
          {
            Instantiate<OfflineAdvertise>();
          }
          
          overlay.Show();
          buttonEnd.Show();
          buttonReplay.Show();
        })
        .Run();
    }
  }

  //--------------------------------

  public class Counter : Image, IAssemblyRawImage
  {
    public override void Prepare()
    {
      base.Prepare();

      onPrepareDelegateList.Add(() =>
      {
        return true;
      });
    }

    public override IEnumerator Perform()
    {
      yield return base.Perform();
    }
  }
}
