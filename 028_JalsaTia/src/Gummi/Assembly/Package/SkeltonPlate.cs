/*
 * Overlay on a locked pack: Start plays the Show trigger when Pack.Shown is already true, so Pack
 * must be set before Start.
 */
using AccessorUtility;
using UnityEngine;

namespace JalsaTia.Gummi.Assembly.Package{
public class SkeltonPlate : MonoBehaviour, IAnimatorAccessor
{
    public JalsaTia.Gummi.Model.Pack Pack {get; set;}
    private const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";
    private const string ANIMATOR_TRIGGER_NAME_SHOW_NEW = "ShowNew";

    void Start()
    {
        if (Pack.Shown)
        {
            Show();
        }
    }

    void Update()
    {
        
    }

    public void Show()
    {
        this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
    }

    /// <summary>
    /// Sets the ShowNew trigger instead of Show.
    /// </summary>
    public void ShowWithNewAnimation()
    {
        this.Animator().SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW_NEW);
    }
}
}
