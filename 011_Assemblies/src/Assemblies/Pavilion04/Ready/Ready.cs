/*
 * Drives the ready scene of pavilion 04. The Container queues audio and sprite sheets, then in
 * Perform creates the scene's sprites and keeps the assistant, patient, pointer sign and doctor.
 * When Perform completes, OnPerform plays the apron voice and then shows and activates the pointer
 * sign. Tapping the sign reaches NextAnimation through the static instance, which runs a timed
 * chain of apron, stand-by, doctor entrance and open-mouth steps and ends by switching to the
 * dental mirror container. The patient and doctor models supply the voice, image and sprite sheet
 * names used here.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Tweens;
using ZennoVik.Utilities;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Assemblies.Pavilion04.Ready
{
  public class Container : ZennoVik.Assemblies.Core.Container
  {
    /// <summary>
    /// Set in Awake and read by SignPointer.OnPointerDown, so it points at the most recently
    /// awakened ready container.
    /// </summary>
    private static Container _instance = null;

    public static Container instance
    {
      get { return _instance; }
    }

    public const string RESOURCE_PREFIX = "Pavilion04/Ready/";

    private Assistant assistant;

    // 患者.
    private Patient patient;

    // ポインタのサイン.
    private SignPointer signPointer;

    // ドクター.
    private Doctor doctor;

    public override void Awake()
    {
      // NextAnimation is reached only through this static reference, so it must be set before the
      // sign can be tapped.
      _instance = this;
    }

    /// <summary>
    /// Queues the assets before Perform. Model-driven names get RESOURCE_PREFIX, so a voice name X
    /// loads as Pavilion04/Ready/X, the same path Doctor and Patient later play.
    /// </summary>
    private void PrepareResources()
    {
      AddPrepareAudioItem("Pavilion04/Ready/VO_apron");
      AddPrepareAudioItem("Pavilion04/Ready/VO_stand_by");
      AddPrepareAudioItem(RESOURCE_PREFIX + Models.Pavilion04.Doctor.instance.voiceHowAreYou);
      AddPrepareAudioItem(RESOURCE_PREFIX + Models.Pavilion04.Patient.instance.voiceOpenMouth);
      AddPrepareRawImage("Pavilion04/Ready/background");
      AddPrepareSpriteSheet("Pavilion04/Common/Parts01");
      AddPrepareSpriteSheet("Pavilion04/Ready/Parts01");
      AddPrepareSpriteSheet(Models.Pavilion04.Patient.instance.spriteSheetNameOfReady);
    }

    /// <summary>
    /// Resources are queued before base.Prepare runs, and OnPerform is registered to run after
    /// Perform completes.
    /// </summary>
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

      // Escape asks to return to the title while this container is active.
      Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.ConfirmBackToTitle<Container>);

      Instantiate<Background>();
      assistant = Instantiate<Assistant>();
      patient = Instantiate<Patient>();
      signPointer = Instantiate<SignPointer>();
      doctor = Instantiate<Doctor>();
      Instantiate<Pavilion04.Common.ButtonPause>();
    }

    /// <summary>
    /// The sign appears and accepts taps only after the apron voice finishes, so a tap cannot start
    /// NextAnimation early.
    /// </summary>
    private void OnPerform()
    {
      sequence.Init("ShowReadyContainer")
        .PlayVoice("Pavilion04/Ready/VO_apron")
        .WaitForFinishPlayVoice()
        .Add(() =>
        {
          signPointer.Show();
          signPointer.Activate();
        })
        .Run();
    }

    /// <summary>
    /// The waits total 0.1 + 0.75 + 1 + 2 + 1.5 + 5.5 + 3 = 13.85 seconds, plus the length of the
    /// stand-by voice, before the dental mirror container takes over.
    /// </summary>
    public void NextAnimation()
    {
      sequence.Init("NextAnimation")
        .Add(() =>
        {
          // Hide destroys the sign, so it is gone before the apron animations start.
          signPointer.Hide();
          assistant.AttachApron();
        })
        .Wait(0.1f)
        .Add(() =>
        {
          patient.AttachApron();
        })
        .Wait(0.75f)
        .Add(() =>
        {
          assistant.Wait();
        })
        .PlaySE("Pavilion04/Ready/SE_stand_by")
        .PlayVoice("Pavilion04/Ready/VO_stand_by")
        .WaitForFinishPlayVoice()
        .Wait(1)
        .Add(() =>
        {
          assistant.Hide();
        })
        .Wait(2)
        .Add(() =>
        {
          doctor.Show();
        })
        .Wait(1.5f)
        .Add(() =>
        {
          doctor.PlayVoiceHowAreYou();
        })
        .Wait(5.5f)
        .Add(() =>
        {
          patient.OpenMouth();
        })
        .Wait(3)
        .Add(() =>
        {
          // Replaces this container with the dental mirror container.
          Root.instance.ToggleContainer<Pavilion04.DentalMirror.Container, Container>();
        })
        .Run();
    }
  }

  //--------------------------------

  public class Doctor : Image, IAssemblySprite
  {
    public override void Prepare()
    {
      base.Prepare();

      onPrepareDelegateList.Add(() =>
      {
        imageName = Models.Pavilion04.Doctor.instance.imageNameOfReady;
        // Starts the doctor fully off the left edge. With a screenDimension.x of 1024 and an image
        // width of 400, x becomes -(1024 + 200) = -1224.
        position = new Vector2(-(Root.instance.screenDimension.x + rect.sizeDelta.x / 2f), position.y);

        return true;
      });
    }

    public override IEnumerator Perform()
    {
      yield return base.Perform();
    }

    public void PlayVoiceHowAreYou()
    {
      ResourceLoader.instance.PlayVoice("Pavilion04/Ready/" + Models.Pavilion04.Doctor.instance.voiceHowAreYou);
    }

    public void Show()
    {
      // Slides in from the off-screen start to x -500 over 1.5 seconds. NextAnimation waits those
      // same 1.5 seconds before the greeting voice.
      MoveToX(-500f, 1.5f, EaseType.easeInOutSine, LoopType.none);
    }
  }

  //--------------------------------

  public class Patient : Image, IAssemblySprite
  {
    // エプロン.
    private Apron apron;

    public override void Prepare()
    {
      base.Prepare();

      onPrepareDelegateList.Add(() =>
      {
        spriteSheetName = Models.Pavilion04.Patient.instance.spriteSheetNameOfReady;
        imageName = Models.Pavilion04.Patient.instance.imageNameOfReady;

        return true;
      });
    }

    public override IEnumerator Perform()
    {
      yield return base.Perform();

      // The apron exists only after Perform, so AttachApron relies on Perform having completed.
      apron = Instantiate<Apron>();
    }

    public void AttachApron()
    {
      apron.Show();
    }

    /// <summary>
    /// Voice and open-mouth image change in the same step.
    /// </summary>
    public void OpenMouth()
    {
      ResourceLoader.instance.PlayVoice("Pavilion04/Ready/" + Models.Pavilion04.Patient.instance.voiceOpenMouth);
      imageName = Models.Pavilion04.Patient.instance.imageNameOfOpenMouth;
    }
  }

  //--------------------------------

  public class SignPointer : Image, IAssemblySprite
  {
    public override void Prepare()
    {
      base.Prepare();

      onPrepareDelegateList.Add(() =>
      {
        // Boy and girl patients shift the sign 10 units right. Any other type keeps the prepared
        // position.
        switch (Models.Pavilion04.Patient.instance.type)
        {
          case Models.Pavilion04.Patient.Type.Boy:
          case Models.Pavilion04.Patient.Type.Girl:
            position = new Vector2(position.x + 10, position.y);
            break;
        }

        return true;
      });
    }

    public override IEnumerator Perform()
    {
      yield return base.Perform();

      AddEventHandler(EventTriggerType.PointerDown, OnPointerDown);
    }

    public void Activate()
    {
      // Taps are ignored until this runs from OnPerform.
      eventReceivable = true;
    }

    public void Show()
    {
      // Each run resets the sign to 0.8 scale and full alpha, grows it to 1.2, fades it out, then
      // waits 1.5 seconds.
      sequence.InitOrLoad("ShowPointerSign")
        .Add(() =>
        {
          scale = new Vector3(0.8f, 0.8f, 1);
          alpha = 1;
        })
        .ScaleTo(this, new Vector3(1.2f, 1.2f, 1), 1.0f, EaseType.easeInOutSine, LoopType.none)
        .FadeOut(this, 1.0f, EaseType.easeInOutSine, LoopType.none)
        .Wait(1.5f)
        .Run();
    }

    public void Hide()
    {
      // Stops the pulse only if it was ever started and zeroes alpha before the object is
      // destroyed.
      if (sequence.Exists("ShowPointerSign"))
      {
        sequence.Load("ShowPointerSign").StopImmediately();
        alpha = 0;
      }

      Destroy(gameObject);
    }

    private void OnPointerDown(PointerEventData eventData)
    {
      // Events are switched off first so a second tap cannot start NextAnimation again.
      eventReceivable = false;
      Container.instance.NextAnimation();
    }
  }
}
