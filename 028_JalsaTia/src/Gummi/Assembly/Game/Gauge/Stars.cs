/*
 * Builds one Star per StarInformation entry under that entry's StarOuter, records each in StarMap
 * by position and resets StarCount to three. HideStarIfNeeded compares the game manager's move
 * count with the stage's best move count. It hides the Right star first and the Center star later,
 * decrementing StarCount each time. Start registers this component with the game manager.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityModule;
using JalsaTia.Gummi.Manager;

// ============================
// 「Star」をビルドして生成するクラス。
// ============================
namespace JalsaTia.Gummi.Assembly.Game.Gauge {

    public class Stars : MonoBehaviour {

        const int INITIAL_STAR_COUNT = 3;

        [Serializable]
        public struct StarInformation {
            public StarPosition StarPosition;

            public GameObject StarOuter;
        }

        [SerializeField]
        GameObject prefabStar;
        public GameObject PrefabStar {
            get { return prefabStar; }
            set { prefabStar = value; }
        }

        [SerializeField]
        List<StarInformation> starInformationList;
        public List<StarInformation> StarInformationList {
            get {
                // Lazy creation means callers never see a null list.
                if (starInformationList == null) { starInformationList = new List<StarInformation>(); }
                return starInformationList;
            }
            set { starInformationList = value; }
        }

        Dictionary<StarPosition, Star> starMap;
        public Dictionary<StarPosition, Star> StarMap {
            get {
                if (starMap == null) { starMap = new Dictionary<StarPosition, Star>(); }
                return starMap;
            }
            set { starMap = value; }
        }

        int starCount;

        public int StarCount {
            get {
                return starCount;
            }

            set {
                starCount = value;
            }
        }

        void Start()
        {
            Singleton<Manager.Game>.Instance.Stars = this;
        }

        public void Build()
        {
            //既に子要素が生成されている場合は一度削除
            foreach (var star in StarInformationList) {
                if (star.StarOuter == null) { continue; }
                for (int i = 0; i < star.StarOuter.transform.childCount; i++) {
                    Destroy(star.StarOuter.transform.GetChild(i).gameObject);
                }
            }
            foreach (var star in StarInformationList) {
                var go = Instantiate(PrefabStar, star.StarOuter.transform);
                var goStar = go.GetComponent<Star>();
                // Indexer assignment overwrites, so duplicate positions keep only the last star
                // built.
                StarMap[star.StarPosition] = goStar;
            }
            // The count starts at three whatever the list length; only this class's two Hide
            // branches lower it.
            StarCount = INITIAL_STAR_COUNT;
        }

        public void HideStarIfNeeded() {
            // Uses equality, so each star hides only on the exact move rather than on every move
            // past it. With a best of 4, Right hides at move 5. The Left star is never hidden
            // here.
            if (Singleton<Manager.Game>.Instance.MovesCount == Singleton<Manager.Game>.Instance.Stage.BestMovesCount + 1) {
                StarMap[StarPosition.Right].Hide();
                StarCount--;
            }

            // Center hides at best + ceil(best/2) + 1. With a best of 4 that is 4 + 2 + 1 = 7, and
            // with 5 it is 5 + 3 + 1 = 9. This is the same sum Units.Build uses for its unit count
            // before the cap of 13.
            if (Singleton<Manager.Game>.Instance.MovesCount == Singleton<Manager.Game>.Instance.Stage.BestMovesCount + (int)Math.Ceiling(Singleton<Manager.Game>.Instance.Stage.BestMovesCount * 0.5) + 1) {
                StarMap[StarPosition.Center].Hide();
                StarCount--;
            }
        }
    }
}
