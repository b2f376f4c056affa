/*
 * Judges whether the film rectangles added so far cover every dish edge point. Judge gives each
 * distinct point one dictionary entry and marks it covered once any rectangle contains it. It
 * succeeds only when no point is left uncovered. ClearRects resets both inputs for the next
 * attempt.
 */
using CAFU.Core;
using CAFU.Core.Domain.UseCase;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace JalsaTia.Galrodex.Domain.UseCase {
  public class WrappingJudgementUseCase : IUseCase {

    private IList<Rect> FilmRects { get; set; } = new List<Rect>();

    public WrappingJudgementUseCase() { }

    private Vector2[] EdgePoints { get; set; }

    public void SetDishEdgePoints(Vector2[] edgePoints) {
      EdgePoints = edgePoints;
    }

    public void AddFilmRect(Rect filmRect) {
      FilmRects.Add(filmRect);
    }

    public void ClearRects() {
      FilmRects.Clear();
      EdgePoints = null;
    }

    public bool Judge() {
      IDictionary<Vector2, bool> map = new Dictionary<Vector2, bool>();

      foreach (Vector2 edgePoint in EdgePoints) {
        if (!map.ContainsKey(edgePoint)) {
          map[edgePoint] = false;
        }
        foreach (Rect filmRect in FilmRects) {
          // Once a point is covered, later rectangles are skipped, so a miss by a later rectangle
          // cannot undo an earlier hit.
          if (!map[edgePoint]) {
            map[edgePoint] = filmRect.Contains(edgePoint);
          }
        }
      }

      // With no film rectangles every point stays false and this returns false; an empty edge
      // point array returns true.
      return map.Values.Where(x => !x).Count() == 0;
    }

    public class Factory : DefaultUseCaseFactory<WrappingJudgementUseCase> {

      protected override void Initialize(WrappingJudgementUseCase instance) {
        base.Initialize(instance);
      }

    }

  }

}
