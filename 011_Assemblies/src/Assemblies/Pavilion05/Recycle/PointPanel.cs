/*
 * A three-digit score display. Perform places the ones, tens and hundreds Points 160 apart.
 * AddPoint adds a change to the running total, clamps it to 0–999, and updates each digit.
 * AddPoint needs Perform to have created the Points first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cafu.Coroutine;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Assemblies.Base;

namespace Assemblies.Pavilion05.Recycle
{
    public class PointPanel : ZennoVik.Assemblies.Core.Rect
    {
        private Point point1;
        private Point point10;
        private Point point100;
        
        private int _currentPoint;
        public int currentPoint => _currentPoint;
        
        public override void Prepare()
        {
            base.Prepare();
            
            onPrepareDelegateList.Add(delegate { return true; });
        }
        
        public override IEnumerator Perform() {
            yield return StartCoroutine(base.Perform());
            
            point1 = Instantiate<Point>();
            point1.position += new Vector2(160, 0);
            
            point10 = Instantiate<Point>();
            
            point100 = Instantiate<Point>();
            point100.position += new Vector2(-160, 0);
        }

        public void AddPoint(int point) {

            _currentPoint += point;

            // Totals of 1000 or more show as 999. For example, 995 plus 30 gives 999, shown as 9,
            // 9, 9.
            if (_currentPoint >= 1000) {
                _currentPoint = 999;
            }
            
            if (_currentPoint >= 0) {
                // For example, a total of 347 gives 7 for ones, 4 for tens and 3 for hundreds.
                point1.Change(_currentPoint % 10);
                point10.Change(_currentPoint % 100 / 10);
                point100.Change(_currentPoint / 100);
            }
            else {
                // A negative total, such as 5 plus -10, resets to 0 and every digit shows 0.
                _currentPoint = 0;

                point1.Change(0);
                point10.Change(0);
                point100.Change(0);
            }
        }
    }
}
