/*
 * Plays the stage canvas's Show and Hide triggers. Start plays Show; OnEndShow re-enables the
 * input that the pack tap disabled; OnEndHide asks the stage Root to unload the scene and return
 * to the package screen.
 */
using AccessorUtility;
using UnityEngine;
using UnityModule;

namespace JalsaTia.Gummi.Assembly.Package_Stage{
public class CanvasManager : MonoBehaviour
{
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

    private const string ANIMATOR_TRIGGER_NAME_SHOW = "Show";
    private const string ANIMATOR_TRIGGER_NAME_HIDE = "Hide";

    void Start()
    {
        Show();
    }

    void Update()
    {
        
    }

    private void Show()
    {
        Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_SHOW);
    }

    /// <summary>
    /// Called by the stage Root's HideScene from both the Escape key and the close button.
    /// </summary>
    public void Hide()
    {
        Animator.SetTrigger(ANIMATOR_TRIGGER_NAME_HIDE);
    }

    public void OnEndShow()
    {
        Singleton<UnityModule.EventActivator>.Instance.Activate();
    }

    public void OnEndHide()
    {
        Root.Instance.UnloadScene();
    }
}
}
