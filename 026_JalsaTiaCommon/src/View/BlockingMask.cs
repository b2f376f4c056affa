/*
 * Tints the attached Image white with an alpha that follows download progress: 0.5 at progress 0,
 * rising to 1.0 at full. For example, a progress of 0.4 gives an alpha of 0.7.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UnityModule;

namespace JalsaTia.Common.View
{

public class BlockingMask : MonoBehaviour
{
    private Image image;

    public Image Image
    {
        get
        {
            if (this.image == null)
            {
                // Falls back to the Image on the same GameObject when none has been assigned.
                this.image = this.gameObject.GetComponent<Image>();
            }
            return this.image;
        }

        set
        {
            this.image = value;
        }
    }

    const float DEFAULT_ALPHA = 0.5F;

    void Start()
    {
        Singleton<Common.Manager.Download>.Instance.Progress.AsObservable().Subscribe(x =>
        {
            Image.color = new Color(1.0F, 1.0F, 1.0F, DEFAULT_ALPHA + 0.5F * x);
        }).AddTo(this);
    }
}
}
