/*
 * Describes the data registered for an advertise placement: the placement code, the action run
 * when the banner is tapped, and two strings sent with analytics events.
 */
using System;
using CAFU.Core.Domain.Model;

namespace JalsaTia.Common.Advertise.Domain.Model
{
    public interface IAdvertiseActionModel : IModel
    {
        /// <summary>
        /// 配置場所
        /// </summary>
        string PlaceCode { get; }

        Action OnBannerClick { get; }

        /// <summary>
        /// Fa送信用の情報：パビリオン名
        /// </summary>
        string PavilionName { get; }

        /// <summary>
        /// Fa送信用の情報：トリガー名
        /// </summary>
        string TriggerName { get; }
    }
}
