/*
 * Creates ZiplocItem objects from a prefab at the top edge of this rect in response to two
 * presenter events. A single spawn places one item at a random x and marks it correct only when
 * its id matches the correct id read in Start. A step spawn drops six correct items one after
 * another in an evenly spaced line across the width. Each item gets this rect's bottom as its
 * removal cutoff.
 */
using CAFU.Core.Presentation.View;
using JalsaTia.Galrodex.Presentation.Presenter;
using System;
using UniRx;
using UnityEngine;

namespace JalsaTia.Galrodex.Presentation.View.Ziploc
{
    public class ZiplocItemSpawner : MonoBehaviour, IView
	{
        [SerializeField]
        private GameObject itemPrefab;
        private RectTransform RectTrans { get; set; }

        /// <summary>
        /// Id of the correct item, read once from the presenter in Start.
        /// </summary>
        private int correctId;

        private void Start()
        {
            RectTrans = GetComponent<RectTransform>();
            
            this.GetPresenter().OnSpawnAsObservable()
                .Subscribe(OnSpawn)
                .AddTo(this);

            this.GetPresenter().OnStepSpawnAsObservable()
                .Subscribe(OnStepSpawn)
                .AddTo(this);

            correctId = this.GetPresenter().GetCorrectId();
        }

        private void OnSpawn(int id)
        {
            var item = Instantiate(itemPrefab, transform).GetComponent<ZiplocItem>();
            var halfX = RectTrans.rect.width / 2f;
            // x is uniform across the rect's width around its pivot; a width of 800 gives -400 to
            // 400.
            item.RectTrans.anchoredPosition = new Vector2(UnityEngine.Random.Range(-halfX, halfX), RectTrans.rect.yMax);
            item.Init(
                    this.GetPresenter().GetZiplocItemModel(id),
                    id == correctId,
                    RectTrans.rect.yMin);
        }

        private void OnStepSpawn(Unit unit)
        {
            var spawnNum = 6;
            // Random sweep direction: 1 starts at the left edge, -1 at the right.
            var direction = (UnityEngine.Random.Range(0, 2) == 0) ? -1f : 1f;
            Action<int> spawnEach = index =>
            {
                // Item index waits index × 0.2 s, so six items drop from 0 s to 1 s.
                Observable.Timer(TimeSpan.FromSeconds(index * 0.2f))
                    .Subscribe(_ =>
                    {
                        var item = Instantiate(itemPrefab, transform).GetComponent<ZiplocItem>();
                        // Spaces the items evenly across the width. With width 600 and direction
                        // 1: x = 600 / 5 × index − 300, giving -300, -180, -60, 60, 180, 300;
                        // direction -1 runs the same points from right to left.
                        var x = (direction * RectTrans.rect.width) / (spawnNum - 1) * index - direction * RectTrans.rect.width / 2;
                        item.RectTrans.anchoredPosition = new Vector2(x, RectTrans.rect.yMax);
                        // Each step-spawned item uses the correct item model and is marked
                        // correct.
                        item.Init(
                            this.GetPresenter().GetZiplocItemModel(correctId),
                            true,
                            RectTrans.rect.yMin);
                    })
                    .AddTo(this);
            };
            for (int i = 0; i < spawnNum; i++)
                spawnEach(i);
        }
    }
}
