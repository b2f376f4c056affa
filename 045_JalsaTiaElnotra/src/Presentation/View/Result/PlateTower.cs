/*
 * Builds one tower of up to ten plates. Start places it by Index, with the first three in a back
 * row and the rest in a front row, waits Index seconds, then adds a shadow and the plates. The
 * plate count and which plate is last follow from the score cached in Awake and from Index, which
 * PlateTowers sets after Instantiate and before Start.
 */
using CAFU.Core.Presentation.View;
using UnityEngine;
using UniRx;
using System;

namespace JalsaTia.Elnotra.Presentation.View.Result
{
    public class PlateTower : MonoBehaviour, IView
    {
        public const int PLATE_AMOUNT = 10;

        public int Index
        {
            private get;
            set;
        }

        [SerializeField]
        GameObject prefabShadow;
        GameObject PrefabShadow { get { return prefabShadow; } }

        [SerializeField]
        GameObject prefabPlate;
        GameObject PrefabPlate { get { return prefabPlate; } }

        // 背景の皿入れ限界タワー数
        private const int BACKGROUND_PLATE_TOWER_AMOUNT = 3;

        // 背景の皿だめ位置オフセット
        private const float BACKGROUND_POSITION_X_OFFSET = -670;
        // 背景の座標x座標しきい値
        private const float BACKGROUND_POSITION_X_THRESHOLD = 260;

        // 前景の皿だめ位置オフセット
        private const float FOREGROUND_POSITION_X_OFFSET = -555;
        // 前景の座標x座標しきい値
        private const float FOREGROUND_POSITION_X_THRESHOLD = 260;
        // 前景の皿だめy座標、
        private const float FOREGROUND_POSITION_Y = -145;

        private int Score
        {
            get;
            set;
        }

        private const float DELAY_SECONDS = 1;

        private void Awake()
        {
            this.Score = this.GetPresenter().GetScoreModel().Score;
        }

        private void Start()
        {
            // タワーの座標位置を設定
            this.transform.localPosition = GetLocalPosition();

            Observable.Delay(Observable.ReturnUnit(), TimeSpan.FromSeconds(DELAY_SECONDS * Index))
              .Subscribe(_ =>
              {
                  // 影を表示
                  ShowShadow();
                  // 皿を表示
                  ShowPlates();
              })
              .AddTo(this);
        }

        private Vector3 GetLocalPosition()
        {
            // 背景の皿入れ限界タワー数より
            if (Index < BACKGROUND_PLATE_TOWER_AMOUNT)
            {
                // Back row: tower 1 sits at x = -670 + 260 = -410 and keeps its current y.
                return new Vector3(BACKGROUND_POSITION_X_OFFSET + BACKGROUND_POSITION_X_THRESHOLD * Index, this.transform.localPosition.y, this.transform.localPosition.z);
            }

            // The front row restarts at slot 0: tower 4 sits at x = -555 + 260 × 1 = -295, y =
            // -145.
            return new Vector3(FOREGROUND_POSITION_X_OFFSET + FOREGROUND_POSITION_X_THRESHOLD * (Index - BACKGROUND_PLATE_TOWER_AMOUNT), FOREGROUND_POSITION_Y, this.transform.localPosition.z);
        }

        private void ShowPlates()
        {
            // Full towers hold ten plates and the tower that passes the score holds the remainder.
            // With 23 points, towers 0 and 1 get 10 and tower 2 gets 3. With 20 points, tower 1
            // still gets 10 because 20 is not below 20.
            int plateAmount = this.Score < (Index + 1) * PLATE_AMOUNT ? this.Score % PLATE_AMOUNT : PLATE_AMOUNT;

            for (int plateIndex = 0; plateIndex < plateAmount; plateIndex++)
            {
                ShowPlate(plateIndex);
            }
        }

        private void ShowShadow()
        {
            Instantiate(PrefabShadow, this.transform);
        }

        private void ShowPlate(int index)
        {
            var plate = Instantiate(PrefabPlate, this.transform).GetComponent<Plate>();
            plate.Index = index;

            // The plate's overall number across towers is Index × 10 + index + 1, and it is last
            // when that equals the score, as with tower 2, plate 2 for 23 points.
            if (this.Index * PLATE_AMOUNT + index + 1 == this.Score)
            {
                plate.IsLastPlate = true;
            }
        }
    }
}
