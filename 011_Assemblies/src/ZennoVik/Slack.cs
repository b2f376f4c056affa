/*
 * Sends Slack webhook posts. PostMessage wraps the text in a JSON object with a single text key.
 * PostAttachment builds one attachment object from the non-empty fields of an Attachment. Both
 * send the JSON as the form field named payload via HTTP.POST. Success responses are ignored and
 * failures only log the error code and message, so callers get no result back. The two channel
 * helpers read their webhook URL from SlackSetting.instance and return without posting when it is
 * empty.
 */
using ZennoVik.Utilities;
using MiniJSON;

using System.Collections.Generic;

using UnityEngine;

namespace ZennoVik
{
    public class Slack
    {
        /// <summary>
        /// Every string defaults to empty and color to Color.clear; fields left at these defaults
        /// are left out of the posted attachment.
        /// </summary>
        public class Attachment
        {
            public string title       = string.Empty;
            public string titleLink   = string.Empty;
            public string text        = string.Empty;
            public string preText     = string.Empty;
            public string authorName  = string.Empty;
            public string authorLink  = string.Empty;
            public string fallback    = string.Empty;
            public Color  color       = Color.clear;
        }

        //
        // Slackにメッセージを送信する
        //
        public static void PostMessage(string url, string message)
        {
            var textDictionary = new Dictionary<string, string>()
            {
                {"text", message}
            };

            // The JSON string is not the request body; it is the value of a payload entry in the
            // dictionary passed to HTTP.POST.
            HTTP.POST(url, new Dictionary<string, object>() {
                {"payload", Json.Serialize(textDictionary)},
            }, onSuccessDelegate: (string responseText, Dictionary<string, string> responseHeaderList) => {},
            onFailureDelegate: (HTTP.ErrorCode errorCode, string errorMessage) => {
                // Both the code and the message go to the error log; nothing is retried or
                // reported to the caller.
                Debug.LogError(errorCode);
                Debug.LogError(errorMessage);
            });
        }

        //
        // 添付メッセージを送信する
        //
        // https://api.slack.com/docs/message-attachments
        //
        public static void PostAttachment(string url, Attachment attachment)
        {
            var textDictionary = new Dictionary<string, string>();

            // Keys are added only for non-empty values, and the C# field names map to Slack's
            // snake_case keys such as title_link.
            if (false == string.IsNullOrEmpty(attachment.title))
            {
                textDictionary["title"] = attachment.title;
            }

            if (false == string.IsNullOrEmpty(attachment.titleLink))
            {
                textDictionary["title_link"] = attachment.titleLink;
            }
            
            if (false == string.IsNullOrEmpty(attachment.text))
            {
                textDictionary["text"] = attachment.text;
            }

            if (false == string.IsNullOrEmpty(attachment.authorName))
            {
                textDictionary["author_name"] = attachment.authorName;
            }
            
            if (false == string.IsNullOrEmpty(attachment.authorLink))
            {
                textDictionary["author_link"] = attachment.authorLink;
            }
            
            // Color.clear means no color key; opaque black differs from it by alpha and is sent as
            // #000000.
            if (Color.clear != attachment.color)
            {
                // Each channel is scaled to 0-255 and truncated, so a color of (1, 0.5, 0) gives
                // 255, 127, 0 and the string #FF7F00. Alpha is ignored, and a channel above 1
                // yields more than two hex digits.
                textDictionary["color"] = string.Format ("#{0:X2}{1:X2}{2:X2}",
                    (int) (attachment.color.r * 255),
                    (int) (attachment.color.g * 255),
                    (int) (attachment.color.b * 255));
            }

            if (false == string.IsNullOrEmpty(attachment.preText))
            {
                textDictionary["pretext"] = attachment.preText;
            }
            
            if (false == string.IsNullOrEmpty(attachment.fallback))
            {
                textDictionary["fallback"] = attachment.fallback;
            }

            // Slack expects a list of attachments, so the single dictionary is wrapped as the only
            // element under attachments.
            var rootDictionary = new Dictionary<string, List<Dictionary<string, string>>>()
            {
                {"attachments", new List<Dictionary<string, string>>()
                {
                    textDictionary
                }}
            };
            
            HTTP.POST(url, new Dictionary<string, object>() {
                {"payload", Json.Serialize(rootDictionary)},
            }, onSuccessDelegate: (string responseText, Dictionary<string, string> responseHeaderList) => {},
            onFailureDelegate: (HTTP.ErrorCode errorCode, string errorMessage) => {
                Debug.LogError(errorCode);
                Debug.LogError(errorMessage);
            });
        }

        //
        // DeployGateのチャンネルにメッセージを送信する
        //
        public static void PostMessageToDeployGate(string message)
        {
            string url = ZennoVik.Settings.SlackSetting.instance.channelURLDeployGate;
            // An unset channel URL turns this into a silent no-op instead of a post to an empty
            // address.
            if (string.IsNullOrEmpty (url))
            {
                return;
            }
            PostMessage (url, message);
        }
        
        //
        // ビルドのチャンネルに添付付きのメッセージを送信する
        //
        public static void PostAttachmentToBuild(Attachment attachment)
        {
            string url = ZennoVik.Settings.SlackSetting.instance.channelURLBuild;
            // Same guard for the build channel: an empty URL returns before the attachment is
            // built or sent.
            if (string.IsNullOrEmpty (url))
            {
                return;
            }
            PostAttachment (url, attachment);
        }
    }
}
