/*
 * Keeps the waiting line of avatars as a FIFO queue and broadcasts changes through Rx streams.
 * Enqueue and Dequeue form the single path for changing the queue: each call renumbers every
 * waiting avatar's Order, emits on the matching subject, and increments the matching counter.
 * Dequeue also emits a separate notification when it leaves the queue empty. Subscribers can watch
 * enqueues, dequeues, the line emptying, and the total dequeue count reaching 20.
 */
namespace JalsaTia.Evreto.Domain.Model
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using UniRx;

  public class WaitLineModel : IWaitLineModel
  {
    // 待合室に並んでいる人を管理するQueue
    private readonly Queue<IAvatarModel> Queue = new Queue<IAvatarModel>(4);

    // 並んでいる人を取り出し、並んでいる人を追加した時に通知するSubject
    private readonly ISubject<IAvatarModel>
      EnqueueSubject = new Subject<IAvatarModel>(),
      DequeueSubject = new Subject<IAvatarModel>(),
      DequeuLastSubject = new Subject<IAvatarModel>();

    // 待合室から追加された数と取り出された数
    private readonly ReactiveProperty<int>
      EnqueueCount = new ReactiveProperty<int>(0),
      DequeueCount = new ReactiveProperty<int>(0);

    /// <summary>
    /// Returns a snapshot copy in order from front to back, so later queue changes do not affect
    /// the list.
    /// </summary>
    public List<IAvatarModel> GetAvatarModelList()
    {
      return this.Queue.ToList();
    }

    /// <summary>
    /// Removes first, then adds. On an empty queue Dequeue throws and nothing is added. With one
    /// avatar waiting, the dequeue empties the line and fires the last-dequeue notification before
    /// the new avatar is enqueued.
    /// </summary>
    public IAvatarModel DequeueAndEnqueue(IAvatarModel avatarModel)
    {
      var dequeue = this.Dequeue();
      this.Enqueue(avatarModel);
      
      return dequeue;
    }

    /// <summary>
    /// Gives positions starting at 1 from the front. For example, after dequeuing from a line of A,
    /// B, C, D, the avatars B, C and D get Order values 1, 2 and 3.
    /// </summary>
    private void ChangeOrder()
    {
      var list = this.Queue.ToArray();
      for (int i = 0; i < list.Length; i++)
      {
        list[i].Order.Value = i + 1;
      }
    }

    /// <summary>
    /// 並んでいる人を追加した時に通知するObservable
    /// </summary>
    /// <returns>並んでいる人の情報</returns>
    public IObservable<IAvatarModel> OnEnqueueAsObservable()
    {
      return this.EnqueueSubject.AsObservable();
    }

    /// <summary>
    /// 並んでいる人を取り出した時に通知するObservable
    /// </summary>
    /// <returns>取り出した人の情報</returns>
    public IObservable<IAvatarModel> OnDequeueAsObservable()
    {
      return this.DequeueSubject.AsObservable();
    }

    /// <summary>
    /// 待合室に並ぶ
    /// </summary>
    public void Enqueue(IAvatarModel avatarModel)
    {
      // ChangeOrder runs before the notification is sent, so subscribers already see the new
      // avatar's correct Order value.
      this.Queue.Enqueue(avatarModel);
      this.ChangeOrder();
      this.EnqueueSubject.OnNext(avatarModel);
      this.EnqueueCount.Value++;
    }

    /// <summary>
    /// 待合室でカートに乗る
    /// </summary>
    public IAvatarModel Dequeue()
    {
      // Queue<T>.Dequeue throws InvalidOperationException when the queue is empty, so callers must
      // check first.
      var avatarModel = this.Queue.Dequeue();
      this.ChangeOrder();
      this.DequeueSubject.OnNext(avatarModel);
      this.DequeueCount.Value++;

      // Fires whenever a dequeue leaves the queue empty, which can happen several times over the
      // model's lifetime.
      if (this.Queue.Count == 0)
      {
        this.DequeuLastSubject.OnNext(avatarModel);
      }

      return avatarModel;
    }

    /// <summary>
    /// 乗客の数が指定した数までに達した時に通知するAsObservable
    /// </summary>
    public IObservable<int> OnFinishWaitLine()
    {
      // DequeueCount is a ReactiveProperty, so a new subscriber immediately receives the current
      // count if it is already 20 or more. After that it emits on every later dequeue (20, 21, and
      // so on), not just once.
      return this.DequeueCount.Where((i) =>
      {
        return i >= 20;
      });
    }

    /// <summary>
    /// 待合室から出てカートに取り出された数を取得する
    /// </summary>
    public int GetDequeueCount()
    {
      return this.DequeueCount.Value;
    }

    /// <summary>
    /// 待合室に追加された数を取得する
    /// </summary>
    public int GetEnqueueCount()
    {
      return this.EnqueueCount.Value;
    }

    /// <summary>
    /// 最後の人が乗った時に通知するAsObservable
    /// </summary>
    public IObservable<IAvatarModel> OnDequeuLastAsObservable()
    {
      return this.DequeuLastSubject.AsObservable();
    }
  }
}
