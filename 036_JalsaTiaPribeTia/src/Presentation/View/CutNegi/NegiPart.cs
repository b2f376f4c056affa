/*
 * Animates one spawned piece and retires it once its Image is switched off. Every 0.2 seconds it
 * shows a random sprite, sizes the rect to that texture in pixels and rotates it by 0 to 90
 * degrees about z. The first Update that finds the Image disabled calls CountUp once, guarded by
 * Take(1), and then destroys the object.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.PribeTia.Presentation.View.CutNegi
{
    [RequireComponent(typeof(Image))]
    public class NegiPart : MonoBehaviour, IView
    {
        RectTransform rect;
        Image viewImage;

        public RectTransform Rect;
        [SerializeField] Sprite[] negiPartImages;

        public Image ViewImage { get => viewImage; }
        public Sprite[] NegiImages { get => negiPartImages; }

        void Start()
        {
            rect = GetComponent<RectTransform>();
            viewImage = GetComponent<Image>();

            this.UpdateAsObservable()
                .Where(_ => viewImage.enabled == false)
                .Take(1)
                .Subscribe(_ =>
                {
                    // スコアたす
                    this.GetPresenter().CountUp();
                    Destroy(gameObject, Time.deltaTime);
                }).AddTo(gameObject);

            Observable.Interval(System.TimeSpan.FromSeconds(0.2f))
                .Subscribe(_ =>
                 {
                     // The int Range excludes the length, so the index stays valid. The array
                     // needs at least one sprite.
                     viewImage.sprite = negiPartImages[Random.Range(0, NegiImages.Length)];
                     rect.sizeDelta = new Vector2(viewImage.sprite.texture.width, viewImage.sprite.texture.height);
                     rect.localRotation = Quaternion.Euler(Vector3.forward * Random.Range(0, 90f));
                 }).AddTo(gameObject);
        }
    }
}
