/*
 * Fills the attached Image in proportion to download progress by setting fillAmount to each
 * reported value; the latest value is replayed on subscription.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace JalsaTia.Common.View.Download
{
public class ProgressBarForeground : MonoBehaviour
{
    private Image image;

    public Image Image
    {
        get
        {
            if (this.image == null) {
                    this.image = this.GetComponent<Image>();
            }
            return this.image;
        }
    }

    void Start()
    {
        Common.Manager.Download.Instance.Progress.AsObservable().Subscribe(x =>
        {
            Image.fillAmount = x;
        })
        .AddTo(this);
    }
}
}
