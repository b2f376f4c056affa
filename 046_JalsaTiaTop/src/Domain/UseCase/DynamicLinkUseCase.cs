/*
 * Tracks the latest Firebase dynamic link and answers whether it carries the launch_pavilion_url
 * query. The factory sets the translator and then subscribes to DynamicLinks.DynamicLinkReceived.
 * Each received link's URL is translated into a model that replaces the previous one, and
 * SetDynamicLinkModel can also set the model directly.
 */
using System;
using CAFU.Core.Domain.UseCase;
using Domain.Model;
using Domain.UseCase;
using Firebase.DynamicLinks;
using JalsaTia.Top.Domain.Translator;
using UnityEngine;

namespace JalsaTia.Top.Domain.UseCase
{
    public class DynamicLinkUseCase : IDynamicLinkUseCase
    {

        private readonly string QUERY_NAME_LAUNCH_PAVILION_URL = "launch_pavilion_url";


        public class Factory : DefaultUseCaseFactory<DynamicLinkUseCase>
        {
            protected override void Initialize(DynamicLinkUseCase instance)
            {
                base.Initialize(instance);
                instance.DynamicLinkModelTranslator = new DynamicLinkModelTranslator();
                // Must run after the translator is assigned, because the event handler uses it to
                // translate each received link.
                instance.Initialize();
            }
        }

        private IDynamicLinkModel DynamicLinkModel { get; set; }
        private DynamicLinkModelTranslator DynamicLinkModelTranslator { get; set; }

        private void Initialize()
        {
            DynamicLinks.DynamicLinkReceived += OnDynamicLink;
        }

        /// <summary>
        /// Requires a model whose query map holds the key, so callers check
        /// IncludeLaunchPavilionUrlQuery first. The stored value must form a valid absolute URI for
        /// the Uri constructor.
        /// </summary>
        public Uri LaunchPavilionUrl()
        {
            var url = DynamicLinkModel.DeepLinkQueryMap[QUERY_NAME_LAUNCH_PAVILION_URL];
            return new Uri(url);
        }

        public bool IncludeLaunchPavilionUrlQuery()
        {
            // Short-circuits, so with no model yet it returns false without reading the query map.
            return HasDynamicLink() && DynamicLinkModel.DeepLinkQueryMap.ContainsKey(QUERY_NAME_LAUNCH_PAVILION_URL);
        }

        public void SetDynamicLinkModel(IDynamicLinkModel model)
        {
            DynamicLinkModel = model;
        }

        private bool HasDynamicLink()
        {
            return DynamicLinkModel != null;
        }

        private void OnDynamicLink(System.Object sender, EventArgs args)
        {
            var receivedDynamicLinkEventArgs = args as ReceivedDynamicLinkEventArgs;
            var uri = receivedDynamicLinkEventArgs.ReceivedDynamicLink.Url;
            SetDynamicLinkModel(DynamicLinkModelTranslator.Translate(uri));
        }


    }

}
