/*
 * Describes one avatar: its queue position, its number and its destination are reactive so that
 * views can follow changes, and its prefab, gender, type and body-part sprites are plain settable
 * values.
 */
namespace JalsaTia.Evreto.Domain.Model
{
  using Application.Enumerate;
  using UniRx;
  using UnityEngine;

  public class AvatarModel : IAvatarModel
  {
    /// <summary>
    /// Starts at 0; WaitLineModel.ChangeOrder overwrites it with the avatar's 1-based position in
    /// the wait line each time the queue changes, so 0 means it has never been queued.
    /// </summary>
    public ReactiveProperty<int> Order { get; set; } = new ReactiveProperty<int>(0);
    /// <summary>
    /// Defaults to 1 until a caller sets another value.
    /// </summary>
    public ReactiveProperty<int> Number { get; set; } = new ReactiveProperty<int>(1);
    /// <summary>
    /// Starts with no destination (null) until one is assigned.
    /// </summary>
    public ReactiveProperty<IDestinationModel> DestinationModel { get; set; } = new ReactiveProperty<IDestinationModel>();

    public GameObject Prefab { get; set; }

    public GenderType Gender { get; set; }

    public AvatarType Type { get; set; }

    public Sprite Head { get; set; }

    public Sprite Glass { get; set; }

    public Sprite NormalFace { get; set; }

    public Sprite GoodFace { get; set; }

    public Sprite BadFace { get; set; }

    public Sprite MissFace { get; set; }

    public Sprite Body { get; set; }

    public Sprite RightHand { get; set; }

    public Sprite LeftHand { get; set; }

    public Sprite Hip { get; set; }

    public Sprite RightFoot { get; set; }

    public Sprite LeftFoot { get; set; }
  }
}
