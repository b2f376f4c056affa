/*
 * Model holding a deep-link Uri and its query parameters in a name-to-value dictionary, the shape
 * UriExtension.GetQueryMap returns.
 */
using CAFU.Core.Domain.Model;
using JalsaTia.Top.Application.Enumerate;
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Domain.Model
{
    public interface IDynamicLinkModel : IModel
    {
        Uri DeepLinkUrl { get; }
        Dictionary<string, string> DeepLinkQueryMap { get; }
    }
}
