/*
 * Immutable holder for a deep-link URL and its query parameters; the dictionary is stored by
 * reference, so later changes the caller makes to it show through here.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Domain.Model;

namespace Domain.Model
{
    public class DynamicLinkModel : IDynamicLinkModel
    {
        public DynamicLinkModel(Uri deepLinkUrl, Dictionary<string, string> deepLinkQueryMap)
        {
            DeepLinkUrl = deepLinkUrl;
            DeepLinkQueryMap = deepLinkQueryMap;
        }

        public Uri DeepLinkUrl { get; }
        public Dictionary<string, string> DeepLinkQueryMap { get; }
    }
}
