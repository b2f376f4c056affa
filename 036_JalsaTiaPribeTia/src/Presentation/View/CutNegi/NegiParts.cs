/*
 * Creates a piece from the prefab as a child of this object on each tap-down of one side. The
 * serialized flag is read once in Start to pick the right or left presenter stream, so changing it
 * later has no effect.
 */
using CAFU.Core.Presentation.View;
using UniRx;
using UnityEngine;

namespace JalsaTia.PribeTia.Presentation.View.CutNegi
{
    public class NegiParts : MonoBehaviour, IView
    {
        [SerializeField] bool isRight;
        [SerializeField] GameObject negiPartPrefab;

        public bool IsRight { get => isRight; }
        public GameObject NegiPartPrefab { get => negiPartPrefab; }

        void Start()
        {
            if (IsRight)
            {
                this.GetPresenter().OnRightTapDownAsObservable()
                    .Subscribe(_ =>
                    {
                        Instantiate(negiPartPrefab, transform);
                    });
            }
            else
            {
                this.GetPresenter().OnLeftTapDownAsObservable()
                    .Subscribe(_ =>
                    {
                        Instantiate(negiPartPrefab, transform);
                    });
            }
        }
    }
}
