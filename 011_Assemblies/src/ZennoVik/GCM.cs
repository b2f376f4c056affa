/*
 * Bridges Unity to a Java push-notification class. Register, Unregister and IsRegistered call that
 * class's static methods through JNI. The three public On* methods then receive the results as
 * single strings and pass them to whichever delegates callers have assigned. Each callback does
 * nothing beyond logging when its delegate is unassigned.
 */
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;
using ZennoVik.Libraries;

namespace ZennoVik
{
	/// <summary>
	/// プッシュ通知の登録/受信
	/// </summary>
	public class GCM : SingletonMonoBehaviour<GCM>
	{
		private const string PACKAGE_NAME = "tv.zennovik.lib.unity.gcm";	// パッケージ名
		private const string CLASS_NAME = "Manager";						// クラス名

		/// <summary>
		/// 完全修飾クラス名
		/// </summary>
		private static string FQCN {
			// Joins the two constants with a dot, giving "tv.zennovik.lib.unity.gcm.Manager", the
			// Java class every JNI call here targets.
			get { return "{0}.{1}".Sprintf(PACKAGE_NAME, CLASS_NAME); }
		}

		private OnRegisteredDelegate _onRegistered;
		public OnRegisteredDelegate onRegistered {
			get { return this._onRegistered; }
			set { this._onRegistered = value; }
		}

		private OnUnregisteredDelegate _onUnregistered;
		public OnUnregisteredDelegate onUnregistered {
			get { return this._onUnregistered; }
			set { this._onUnregistered = value; }
		}

		private OnMessageDelegate _onMessage;
		public OnMessageDelegate onMessage {
			get { return this._onMessage; }
			set { this._onMessage = value; }
		}

		public override void Awake() {
			base.Awake();
			// Fixes the GameObject name, because Unity messages sent from Java code find their
			// receiver by object name.
			this.name = "GCM";
		}

		/// <summary>
		/// 登録
		/// </summary>
		/// <param name="senderId">送信者ID</param>
		public void Register(string senderId) {
			// A fresh AndroidJavaClass reference is made per call, and the using block releases it
			// once the static call returns.
			using (AndroidJavaClass ajc = new AndroidJavaClass(FQCN)) {
				ajc.CallStatic("register", senderId);
			}
		}

		/// <summary>
		/// 登録解除
		/// </summary>
		public void Unregister() {
			using (AndroidJavaClass ajc = new AndroidJavaClass(FQCN)) {
				ajc.CallStatic("unregister");
			}
		}

		/// <summary>
		/// 登録済みかどうか
		/// </summary>
		public bool IsRegistered() {
			bool result = false;
			using (AndroidJavaClass ajc = new AndroidJavaClass(FQCN)) {
				result = ajc.CallStatic<bool>("isRegistered");
			}
			return result;
		}

		/// <summary>
		/// 登録完了時のコールバック
		/// </summary>
		/// <param name="registrationId">登録ID</param>
		public void OnRegistered(string registrationId) {
			// The registration ID is written to the Unity log even when no handler is assigned.
			Debug.Log(registrationId);
			if (this.onRegistered != null) {
				this.onRegistered(registrationId);
			}
		}

		/// <summary>
		/// 登録解除時のコールバック
		/// </summary>
		/// <param name="registrationId">登録ID</param>
		public void OnUnregistered(string registrationId) {
			if (this.onUnregistered != null) {
				this.onUnregistered(registrationId);
			}
		}

		/// <summary>
		/// メッセージ受信時のコールバック
		/// </summary>
		/// <param name="jsonString">メッセージ(JSON)</param>
		public void OnMessage(string jsonString) {
			if (this.onMessage != null) {
				// Parsing happens only when a handler exists. If the payload is not a JSON object,
				// for example an array, the `as` cast yields null and the handler receives null.
				Dictionary<string, object> json = Json.Deserialize(jsonString) as Dictionary<string, object>;
				this.onMessage(json);
			}
		}

		public delegate void OnMessageDelegate(Dictionary<string, object> json);
		public delegate void OnRegisteredDelegate(string registrationId);
		public delegate void OnUnregisteredDelegate(string registrationId);
	}
}
