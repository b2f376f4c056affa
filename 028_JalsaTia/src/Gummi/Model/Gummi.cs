/*
 * A serializable record of one gummi: a flavor code and X and Y grid coordinates, with the field
 * names used in the JSON. Two gummis are equal when all three values match. Clone produces the
 * copies Stage uses to rebuild its working list from the start positions.
 */
namespace JalsaTia.Gummi.Model
{
  using System;
  using System.Linq;
  using UnityEngine;

  /// <summary>
  /// ゲームに登場するグミの情報
  /// </summary>
  [Serializable]
  public class Gummi : ICloneable
  {
    /// <summary>
    /// シリアライズされた値を格納するフィールド(味のコード)
    /// </summary>
    [SerializeField]
    private string flavor_code;

    /// <summary>
    /// シリアライズされた値を格納するフィールド(X座標)
    /// </summary>
    [SerializeField]
    private int x;

    /// <summary>
    /// シリアライズされた値を格納するフィールド(Y座標)
    /// </summary>
    [SerializeField]
    private int y;

    public string FlavorCode
    {
      get { return this.flavor_code; }
      set { this.flavor_code = value; }
    }

    public int X
    {
      get { return this.x; }
      set { this.x = value; }
    }

    public int Y
    {
      get { return this.y; }
      set { this.y = value; }
    }

    public override bool Equals(object obj)
    {
      if (!(obj is Gummi))
      {
        return false;
      }
      var that = (Gummi)obj;
      return X == that.X && Y == that.Y && FlavorCode == that.FlavorCode;
    }

    /// <summary>
    /// Folds the flavor hash (0 when the flavor is null) with x and y using the multiplier 397, so
    /// equal gummis get equal hashes.
    /// </summary>
    public override int GetHashCode()
    {
      var hashCode = (flavor_code != null ? flavor_code.GetHashCode() : 0);
      hashCode = (hashCode * 397) ^ x;
      hashCode = (hashCode * 397) ^ y;
      return hashCode;
    }

    /// <summary>
    /// Clone from ICloneable
    /// </summary>
    /// <returns></returns>
    public virtual object Clone()
    {
      // MemberwiseClone copies the string reference and both ints; strings are immutable, so
      // changing X or Y on the copy leaves the original untouched.
      return this.MemberwiseClone();
    }
  }
}
