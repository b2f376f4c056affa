/*
 * Builds the move gauge as a vertical column of Unit objects and removes them one at a time from
 * the top. Build clears old children and then creates best + ceil(best/2) + 1 units, capped at 13.
 * The lower units are orange and the upper ones green, and each is pushed onto UnitStack. HideUnit
 * pops the last pushed unit, which has the highest index, and plays its hide animation.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityModule;
using JalsaTia.Gummi.Manager;

// ============================
// 「Unit」をビルドして生成するクラス。
// ============================
namespace JalsaTia.Gummi.Assembly.Game.Gauge {

    public class Units : MonoBehaviour {

        const int MAX_GAUGE_COUNT = 13;

        [SerializeField]
        GameObject prefabUnitGreen;
        public GameObject PrefabUnitGreen {
            get { return prefabUnitGreen; }
            set { prefabUnitGreen = value; }
        }

        [SerializeField]
        GameObject prefabUnitOrange;
        public GameObject PrefabUnitOrange {
            get { return prefabUnitOrange; }
            set { prefabUnitOrange = value; }
        }

        Stack<Unit> unitStack;
        public Stack<Unit> UnitStack {
            get {
                if (unitStack == null) { unitStack = new Stack<Unit>(); }
                return unitStack;
            }
            set { unitStack = value; }
        }

        void Start()
        {
            Singleton<Manager.Game>.Instance.Units = this;
        }

        public void Build()
        {
            //既に子要素が生成されている場合は一度削除
            for (int i = 0; i < transform.childCount; i++) {
                Destroy(transform.GetChild(i).gameObject);
            }

            // A fresh stack drops the references to the units destroyed above.
            unitStack = new Stack<Unit>();
            var bestMovesCount = Singleton<Manager.Game>.Instance.Stage.BestMovesCount;
            var halfCeilBestMovesCount = (int)Math.Ceiling(bestMovesCount * 0.5);
            // With a best of 4 this builds 4 + 2 + 1 = 7 units. With a best of 9 it would be 9 + 5
            // + 1 = 15, which is capped to 13.
            for (int i = 0; i < Math.Min(bestMovesCount + halfCeilBestMovesCount + 1, MAX_GAUGE_COUNT); i++) {
                // Indexes below ceil(best/2) are orange and the rest are green, so a best of 4
                // gives two orange and five green units.
                var prefab = i >= halfCeilBestMovesCount ? PrefabUnitGreen : PrefabUnitOrange;
                var go = Instantiate(prefab, transform);
                var goUnit = go.GetComponent<Unit>();
                goUnit.Index = i;
                UnitStack.Push(goUnit);
            }
        }

        public void HideUnit() {
            // On an empty stack the call returns without doing anything, so calls made after the
            // gauge is empty have no effect.
            if (UnitStack.Count == 0) {
                return;
            }
            var unit = UnitStack.Pop();
            unit.Hide();
        }
    }
}
