/*
 * Builds one selectable pack tile and handles taps on it. Start reads the Pack and ShowNewBadge
 * values, which must be assigned before Start runs. It clones the package, star count, level and
 * optional new-badge objects under this transform, and adds a skeleton plate when the pack is
 * locked. A tap on an unlocked pack disables input, logs the selection, removes any badge and
 * plays the Pump trigger. OnEndPump then asks the package Root to open the stage scene for this
 * pack.
 */
using JalsaTia.Gummi.Model;
using AccessorUtility;
using UnityEngine;
using UnityModule;
using UnityEngine.EventSystems;
using UniRx;
using UniRx.Triggers;
using JalsaTia.Gummi.Manager;
using JalsaTia.Gummi.Library;

namespace JalsaTia.Gummi.Assembly.Package{
public class PackageSet : UIBehaviour, IAnimatorAccessor
{
    [SerializeField]
    private GameObject prefabPackage;

    private Package package;
    
    public Package Package
    {
        get { return package;}
        set { package = value;}
    }

    [SerializeField]
    private GameObject prefabSkeltonPlate;

    private SkeltonPlate skeltonPlate;
    
    public SkeltonPlate SkeltonPlate
    {
        get { return skeltonPlate;}
        set { skeltonPlate = value;}
    }

    [SerializeField]
    private GameObject goNumberBase;

    public GameObject NumberBase
    {
        get { return goNumberBase == null ? null : goNumberBase;}
    }

    [SerializeField]
    private GameObject goLevel;

    public GameObject Level
    {
        get { return goLevel == null ? null : goLevel;}
    }
    
    [SerializeField]
    private GameObject goNew;

    public GameObject New
    {
        get { return goNew == null ? null : goNew;}
    }

    /// <summary>
    /// Start dereferences this for the object name, images, star total and lock check, so it has to
    /// be set before the first frame.
    /// </summary>
    private Pack pack;

    public Pack Pack
    {
        get { return pack;}
        set { pack = value;}
    }

    /// <summary>
    /// Read twice: in Start to decide whether to clone the badge, and in OnPointerClick to decide
    /// whether to remove it and persist that it was hidden.
    /// </summary>
    private bool showNewBadge;

    public bool ShowNewBadge
    {
        get { return showNewBadge;}
        set { showNewBadge = value;}
    }

    private const string ANIMATOR_TRIGGER_NAME_PUMP = "Pump";
    private const string ANIMATOR_TRIGGER_NAME_WAIT = "Wait";
    private const string ANIMATOR_TRIGGER_NAME_IDLE = "Idle";

    protected override void Start()
    {
        base.Start();

        // Renames the GameObject after the pack so each tile is identifiable in the hierarchy.
        name = Pack.Name;

        Package = GameObject.Instantiate<GameObject>(prefabPackage, transform).GetComponent<Package>();
        Package.Pack = Pack;
        Package.SetImage(Pack.PackageType);

        // NumberBase, Level and New are serialized template objects, and each is cloned as a child
        // of this tile.
        NumberBase numberBase = GameObject.Instantiate<GameObject>(NumberBase, transform).GetComponent<NumberBase>();
        numberBase.StarCount = Pack.GetTotalStarCount();

        GameObject.Instantiate<GameObject>(Level, transform).GetComponent<Level>().SetImage(Pack.LevelCode);

        // A pack is locked when it is not the tutorial and the game manager does not allow all
        // packages. OnPointerClick repeats the same test, so both places must change together.
        if(Pack.PackageType != PackageType.Tutorial && !Singleton<Manager.Game>.Instance.CanPlayAllPackages())
        {
            SkeltonPlate = GameObject.Instantiate<GameObject>(prefabSkeltonPlate, transform).GetComponent<SkeltonPlate>();
            SkeltonPlate.Pack = Pack;
        }

        if(ShowNewBadge)
        {
            GameObject.Instantiate<GameObject>(New, transform);
        }

        this.OnPointerClickAsObservable().Subscribe(OnPointerClick);
    }

    private void Update()
    {
        
    }

    private void Pump()
    {
        this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_PUMP);
    }

    public void Wait()
    {
        this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_WAIT);
    }

    public void Idle()
    {
        this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_IDLE);
    }

    public void OnPointerClick (PointerEventData eventData)
    {
        if(Pack.PackageType != PackageType.Tutorial && !Singleton<Manager.Game>.Instance.CanPlayAllPackages())
        {
            return;
        }

        // Disables input so no other tap starts a second transition while the pump plays. The
        // stage CanvasManager.OnEndShow re-enables it.
        Singleton<EventActivator>.Instance.Deactivate();

        FirebaseAnalytics.LogEventSelectContent("gummi_package", Pack.Id);

        if (ShowNewBadge)
        {
            // Destroys the cloned badge child and asks the package to persist that the badge is
            // hidden.
            Destroy(GetComponentInChildren<New>().gameObject);
            Package.SaveHideNewBadge();
        }

        // Only the animation starts here. The scene change happens later in OnEndPump.
        Pump();
    }

    /// <summary>
    /// Passes true, so the package canvas is hidden before the stage scene is loaded on top.
    /// </summary>
    public void OnEndPump()
    {
        Root.Instance.ShowStageScene(Pack, true);
    }
}
}
