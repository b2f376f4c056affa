/*
 * Builds and opens two platform-specific links for a menu: a terms-of-service web page and a
 * pre-filled support mail. It also signals menu closing through an observable. The running
 * platform picks both the mail recipient and the terms path from two lookup tables, with a generic
 * fallback for any other platform. The mail body is filled with the OS, device model and app
 * version, then escaped so the whole text fits in one mailto URI. Close pushes a value to
 * subscribers of OnCloseAsObservable, and instances come from the nested Factory.
 */
using System;
using System.Collections.Generic;
using CAFU.Core.Domain.UseCase;
using UniRx;
using UnityEngine;

namespace JalsaTia.Top.Domain.UseCase
{
    public class MenuUseCase : IMenuUseCase
    {
        /// <summary>
        /// SendMail fills the placeholders in order with the recipient, the escaped subject and the
        /// escaped body.
        /// </summary>
        private const string MailURLFormat = "mailto:{0}?subject={1}&body={2}";
        private const string MailToFallback = "support+0007-Unknown@apps.example";
        private const string MailSubject = "お問い合わせ";
        /// <summary>
        /// The three placeholders at the end receive the OS, device model and app version. The line
        /// breaks stay in the text and are escaped along with the rest of the body.
        /// </summary>
        private const string MailBodyFormat = @"ご意見・ご要望をお聞かせください。

＜注意事項＞
◆必ず「apps.example」ドメインからのメール受信許可設定をご確認の上、メールをご送付ください。
◆返答にお時間を頂くことや内容によっては返信できない場合もございます。
◆不具合である場合、以下の項目にご回答頂けますとスムーズにご案内できます。可能な限りご記入ください。

(1) ごっこ遊び名
(例: おみせやさん)

(2) どのようなことが起きましたか？
(例: 「はじめる」ボタンを押しても先に進まない)

(3) 発生した画面のスクリーンショットがあれば添付してください。


<以下の項目は変更しないでください>
OS: {0}
端末: {1}
Appバージョン: {2}";

        /// <summary>
        /// Keyed by Application.platform, so any platform missing here, such as an editor platform,
        /// gets MailToFallback.
        /// </summary>
        private static readonly Dictionary<RuntimePlatform, string> MailToMap =
            new Dictionary<RuntimePlatform, string>
            {
                { RuntimePlatform.IPhonePlayer, "support+0007-iOS@apps.example" },
                { RuntimePlatform.Android, "support+0007-Android@apps.example" }
            };

        /// <summary>
        /// Filled with the host, a locale segment and the platform path in ShowTermsOfService.
        /// </summary>
        private const string TermOfServiceURLFormat = "https://{0}/{1}{2}";

        private const string TermOfServiceURLPathFallback =
            "/app/code0007/agreement/Other";

        private static readonly Dictionary<RuntimePlatform, string> TermOfServiceURLPathMap =
            new Dictionary<RuntimePlatform, string>
            {
                { RuntimePlatform.IPhonePlayer, "/app/code0007/agreement/iOS" },
                { RuntimePlatform.Android, "/app/code0007/agreement/Android" }
            };

        /// <summary>
        /// Emits only when Close is called and is never completed by this class.
        /// </summary>
        private Subject<Unit> OnCloseSubject { get; } = new Subject<Unit>();

        /// <summary>
        /// Exposed as IObservable so callers can subscribe but cannot push values themselves.
        /// </summary>
        public IObservable<Unit> OnCloseAsObservable
        {
            get { return OnCloseSubject; }
        }

        public void ShowTermsOfService()
        {
            // The locale segment is fixed here, and only the last segment varies by platform.
            string uri = string.Format(TermOfServiceURLFormat,
                                       "www.apps.example",
                                       "ja_JP",
                                       GenerateTOSPath());
            UnityEngine.Application.OpenURL(uri);
        }

        public void SendMail()
        {
            string uri = string.Format(MailURLFormat,
                                       GenerateMailTo(),
                                       GenerateMailSubject(),
                                       GenerateMailBody());
            // The mailto URI is handed to the system, and this method gets no result back about
            // whether it opened.
            UnityEngine.Application.OpenURL(uri);
        }

        public void Close()
        {
            // Each call emits again, and subscribers decide what closing actually does.
            OnCloseSubject.OnNext(Unit.Default);
        }

        private static string GenerateMailTo()
        {
            // Checks and then reads with the same key, so a platform like WindowsPlayer misses the
            // map and returns the fallback recipient.
            if (MailToMap.ContainsKey(UnityEngine.Application.platform))
            {
                return MailToMap[UnityEngine.Application.platform];
            }
            return MailToFallback;
        }

        private static string GenerateMailSubject()
        {
            return WWW.EscapeURL(MailSubject);
        }

        private static string GenerateMailBody()
        {
            string body = string.Format(MailBodyFormat,
                                        GetOS(),
                                        GetDeviceModel(),
                                        GetApplicationVersion());
            // Escapes the whole body, including newlines, "&" and "?", so the body text cannot end
            // the query or start a new parameter in the mailto URI.
            return Uri.EscapeDataString(body);
        }

        private static string GenerateTOSPath()
        {
            if (TermOfServiceURLPathMap.ContainsKey(UnityEngine.Application.platform))
            {
                return TermOfServiceURLPathMap[UnityEngine.Application.platform];
            }
            return TermOfServiceURLPathFallback;
        }

        private static string GetOS()
        {
            return SystemInfo.operatingSystem;
        }

        private static string GetDeviceModel()
        {
            return SystemInfo.deviceModel;
        }

        private static string GetApplicationVersion()
        {
            return UnityEngine.Application.version;
        }

        /// <summary>
        /// Adds no setup because the use case keeps only static tables and its own subject.
        /// </summary>
        public class Factory : DefaultUseCaseFactory<MenuUseCase>
        {
        }
    }
}
