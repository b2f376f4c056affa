/*
 * One stage card in the stage grid. CardManager assigns Index, Stage and PrevStage before Start
 * runs. Start decides whether the card is playable, adds its background, moves it into its grid
 * cell, fills its test tubes with gummies from Stage.FinishPositions and adds one star per earned
 * star. A tap on a playable card disables input, logs the choice and plays Pump. OnEndPump then
 * opens the game scene for this stage.
 */
using System;
using System.Collections.Generic;
using AccessorUtility;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityModule;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Gummi.Manager;
using JalsaTia.Gummi.Model;
using JalsaTia.Gummi.Library;

namespace JalsaTia.Gummi.Assembly.Package_Stage{
public class Card : UIBehaviour
{
    [SerializeField]
    private GameObject prefabCardBase;

    [SerializeField]
    private GameObject prefabStar;

    [SerializeField]
    private List<GameObject> goStars;

    [SerializeField]
    private List<GameObject> goTestTubes;

    private List<TestTube> testTubes;

    /// <summary>
    /// Built lazily from goTestTubes in the same order, so a gummi's X value selects the matching
    /// tube.
    /// </summary>
    public List<TestTube> TestTubes
    {
        get
        {
            if (testTubes == null)
            {
                testTubes = new List<TestTube>();

                foreach (GameObject gameObject in goTestTubes)
                {
                    testTubes.Add(gameObject.GetComponent<TestTube>());
                }
            }

            return testTubes;
        }
    }

    public int Index {get; set;}
    public Stage Stage {get; set;}
    public Stage PrevStage {get; set;}

    private Animator animator;

	public Animator Animator
	{
		get
		{
		    if (animator == null)
            {
                animator = gameObject.GetComponent<Animator>();
            }
            return animator;
		}
	}

    private const string ANIMATOR_TRIGGER_NAME_PUMP = "Pump";

    private bool playable;

    protected override void Start()
    {
        base.Start();

        this.RegisterEventActivationHandler(true);

        // D2 pads to two digits, so Index 3 gives "Card_03".
        name = string.Format("Card_{0:D2}", Index);

        // A card is playable when it has no previous stage (the first card), is already cleared,
        // or follows a cleared stage. For example, an uncleared card after an uncleared one is
        // locked.
        playable = (PrevStage == null || Stage.Cleared || PrevStage.Cleared);

        CardBase cardBase = GameObject.Instantiate<GameObject>(prefabCardBase, transform).GetComponent<CardBase>();
        cardBase.Playable = playable;
        // Moves the background to the first child so it draws behind the tubes and stars.
        cardBase.transform.SetAsFirstSibling();

        // Five cards per row, 370 apart across and 470 down, added to the prefab's position. Index
        // 7 gives column 2 and row 1, an offset of (740, -470).
        GetComponent<RectTransform>().anchoredPosition += new Vector2(370f * (Index % 5), -470f * (Index / 5));

        foreach (JalsaTia.Gummi.Model.Gummi gummi in Stage.FinishPositions)
        {
            // X picks the tube and Y the row inside it. The playable flag lets locked cards show
            // the non-playable gummi sprite.
            TestTubes[gummi.X].CreateGummi(gummi.FlavorCode, gummi.Y, playable);
        }

        // Fills slots goStars[0] through goStars[StarCount - 1], so StarCount may not exceed the
        // number of slots.
        for (int starCount = 0; starCount < Stage.StarCount; starCount++)
        {
            GameObject.Instantiate<GameObject>(prefabStar, goStars[starCount].transform);
        }

        this.OnPointerDownAsObservable().Subscribe(OnPointerDown);
    }

    private void Update()
    {
        
    }

    private void Pump()
    {
        Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_PUMP);
    }

    public void OnPointerDown (PointerEventData eventData)
    {
        // Locked cards ignore taps and leave input enabled.
        if (!playable)
        {
            return;
        }

        Singleton<EventActivator>.Instance.Deactivate();

        FirebaseAnalytics.LogEventSelectContent("gummi_stage", Stage.Wave, 
            new FirebaseAnalytics.Parameter("package_id", JalsaTia.Gummi.Model.Manager.Instance.SelectedPackage.Id));

        Pump();
    }

    public void OnEndPump()
    {
        Root.Instance.ShowGameScene(Stage);
    }
}
}
