/*
 * Routes keyboard input to per-component callbacks. Handlers are stored in lists keyed by a string
 * built from event type and KeyCode, such as "Down.Space", with newer registrations placed first.
 * registeredKeyCodeListMap records which keys InvokeKeyEvent polls through Input each time it
 * runs. A detected press or release goes to DispatchKeyEvent, which calls handlers in order until
 * one returns true. Removal rebuilds the handler map instead of editing it. ExistsKeyEventHandler
 * lazily drops a key from the poll list once its handlers are gone, so the two maps can briefly
 * disagree.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZennoVik.Assemblies.Core;

namespace ZennoVik.Libraries
{
	/// <summary>
	/// キーイベントのハンドリング処理
	/// </summary>
	public class KeyEventManager
	{
		/// <summary>
		/// キーイベントの種別ごとの監視対象キーコード
		/// </summary>
		private Dictionary<KeyEventType, List<KeyCode>> registeredKeyCodeListMap;

		/// <summary>
		/// キーイベントハンドラのマップ
		/// </summary>
		private Dictionary<string, LinkedList<KeyEventHandler>> keyEventHandlerListMap;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public KeyEventManager() {
			// 監視対象のキーイベント
			this.registeredKeyCodeListMap = new Dictionary<KeyEventType, List<KeyCode>>() {
				{ KeyEventType.Down, new List<KeyCode>() },	// キーダウンイベント
				{ KeyEventType.Up, new List<KeyCode>() }	// キーアップイベント
			};

			// Only Down and Up receive poll lists. Passing KeyEventType.None to Register, Exists
			// or Dispatch would index a missing entry and throw KeyNotFoundException.
			this.keyEventHandlerListMap = new Dictionary<string, LinkedList<KeyEventHandler>>();
		}

		/// <summary>
		/// キーダウンイベントハンドラの登録
		/// </summary>
		/// <param name="component">コンポーネント</param>
		/// <param name="keyCode">キーコード</param>
		/// <param name="callback">コールバックメソッド</param>
		public void RegisterKeyDownEventHandler(Base component, KeyCode keyCode, OnKeyDelegate callback) {
			this.RegisterKeyEventHandler(component, KeyEventType.Down, keyCode, callback);
		}

		/// <summary>
		/// キーアップイベントハンドラの登録
		/// </summary>
		/// <param name="component">コンポーネント</param>
		/// <param name="keyCode">キーコード</param>
		/// <param name="callback">コールバックメソッド</param>
		public void RegisterKeyUpEventHandler(Base component, KeyCode keyCode, OnKeyDelegate callback) {
			this.RegisterKeyEventHandler(component, KeyEventType.Up, keyCode, callback);
		}

		/// <summary>
		/// キーイベントハンドラの登録
		/// </summary>
		/// <param name="component">コンポーネント</param>
		/// <param name="keyEventType">キーイベントの種別</param>
		/// <param name="keyCode">キーコード</param>
		/// <param name="callback">コールバックメソッド</param>
		public void RegisterKeyEventHandler(Base component, KeyEventType keyEventType, KeyCode keyCode, OnKeyDelegate callback) {
			// The same string key is built three times. A bucket is created on first use, and
			// duplicate registrations of one component and callback are kept as separate entries.
			if (!this.keyEventHandlerListMap.ContainsKey(this.CreateHashKey(keyEventType, keyCode))) {
				this.keyEventHandlerListMap[this.CreateHashKey(keyEventType, keyCode)] = new LinkedList<KeyEventHandler>();
			}
			// AddFirst puts the newest handler at the head, so it is called first during dispatch
			// and can consume the event before older handlers see it.
			this.keyEventHandlerListMap[this.CreateHashKey(keyEventType, keyCode)].AddFirst(new KeyEventHandler(component, keyEventType, keyCode, callback));
			if (!this.registeredKeyCodeListMap[keyEventType].Contains(keyCode)) {
				this.registeredKeyCodeListMap[keyEventType].Add(keyCode);
			}
		}

		/// <summary>
		/// キーダウンイベントハンドラの削除
		/// </summary>
		/// <param name="component">コンポーネント</param>
		/// <param name="keyCode">キーコード</param>
		/// <param name="callback">コールバックメソッド</param>
		public void RemoveKeyDownEventHandler(Base component, KeyCode keyCode, OnKeyDelegate callback) {
			this.RemoveKeyEventHandler(component, KeyEventType.Down, keyCode, callback);
		}

		/// <summary>
		/// キーアップイベントハンドラの削除
		/// </summary>
		/// <param name="component">コンポーネント</param>
		/// <param name="keyCode">キーコード</param>
		/// <param name="callback">コールバックメソッド</param>
		public void RemoveKeyUpEventHandler(Base component, KeyCode keyCode, OnKeyDelegate callback) {
			this.RemoveKeyEventHandler(component, KeyEventType.Up, keyCode, callback);
		}

		/// <summary>
		/// キーイベントハンドラの削除
		/// </summary>
		/// <param name="component">コンポーネント</param>
		/// <param name="keyEventType">キーイベントの種別</param>
		/// <param name="keyCode">キーコード</param>
		/// <param name="callback">コールバックメソッド</param>
		public void RemoveKeyEventHandler(Base component, KeyEventType keyEventType, KeyCode keyCode, OnKeyDelegate callback) {
			// Rebuilds the map, keeping each handler that differs from the arguments in any field.
			// KeyEventType.None and KeyCode 0 act as wildcards, and the callback is compared with
			// delegate equality, meaning the same target and method. Buckets left empty are not
			// recreated. The poll list is not touched here; ExistsKeyEventHandler prunes it later.
			Dictionary<string, LinkedList<KeyEventHandler>> map = new Dictionary<string, LinkedList<KeyEventHandler>>();
			foreach (KeyValuePair<string, LinkedList<KeyEventHandler>> pair in this.keyEventHandlerListMap) {
				foreach (KeyEventHandler item in pair.Value) {
					if (item.component.GetInstanceID() != component.GetInstanceID() ||
						(keyEventType != KeyEventType.None && item.keyEventType != keyEventType) ||
					    (keyCode != (KeyCode)0 && item.keyCode != keyCode) ||
					    item.callback != callback) {
						if(!map.ContainsKey(pair.Key)){
							map[pair.Key] = new LinkedList<KeyEventHandler>();
						}
						map[pair.Key].AddLast(item);
					}
				}
			}
			// The old lists are not modified, so a DispatchKeyEvent loop already running over one
			// of them keeps walking the old list.
			this.keyEventHandlerListMap = map;
		}

		/// <summary>
		/// キーイベントハンドラの削除
		/// </summary>
		/// <param name="component">コンポーネント</param>
		public void RemoveKeyEventHandlersByComponent(Base component) {
			// With None and KeyCode 0 as wildcards, this overload removes every handler the
			// component registered for any event and key.
			this.RemoveKeyEventHandlersByComponent(component, KeyEventType.None);
		}

		/// <summary>
		/// キーイベントハンドラの削除
		/// </summary>
		/// <param name="component">コンポーネント</param>
		/// <param name="keyEventType">キーイベントの種別</param>
		public void RemoveKeyEventHandlersByComponent(Base component, KeyEventType keyEventType) {
			this.RemoveKeyEventHandlersByComponent(component, keyEventType, (KeyCode)0);
		}

		/// <summary>
		/// キーイベントハンドラの削除
		/// </summary>
		/// <param name="component">コンポーネント</param>
		/// <param name="keyEventType">キーイベントの種別</param>
		/// <param name="keyCode">キーコード</param>
		public void RemoveKeyEventHandlersByComponent(Base component, KeyEventType keyEventType, KeyCode keyCode) {
			Dictionary<string, LinkedList<KeyEventHandler>> map = new Dictionary<string, LinkedList<KeyEventHandler>>();
			foreach (KeyValuePair<string, LinkedList<KeyEventHandler>> pair in this.keyEventHandlerListMap) {
				foreach (KeyEventHandler item in pair.Value) {
					// Same rebuild as RemoveKeyEventHandler, except the callback is ignored, so
					// all of the component's matching handlers go regardless of delegate.
					if (item.component.GetInstanceID() != component.GetInstanceID() ||
						(keyEventType != KeyEventType.None && item.keyEventType != keyEventType) ||
						(keyCode != (KeyCode)0 && item.keyCode != keyCode)) {
						if(!map.ContainsKey(pair.Key)){
							map[pair.Key] = new LinkedList<KeyEventHandler>();
						}
						map[pair.Key].AddLast(item);
					}
				}
			}
			this.keyEventHandlerListMap = map;
		}

		/// <summary>
		/// キーダウンイベントハンドラを検索
		/// </summary>
		/// <param name="component">コンポーネント</param>
		/// <param name="keyCode">キーコード</param>
		/// <param name="callback">コールバックメソッド</param>
		public KeyEventHandler FindKeyDownEventHandler(Base component, KeyCode keyCode, OnKeyDelegate callback) {
			return this.FindKeyEventHandler(component, KeyEventType.Down, keyCode, callback);
		}

		/// <summary>
		/// キーアップイベントハンドラの検索
		/// </summary>
		/// <param name="component">コンポーネント</param>
		/// <param name="keyCode">キーコード</param>
		/// <param name="callback">コールバックメソッド</param>
		public KeyEventHandler FindKeyUpEventHandler(Base component, KeyCode keyCode, OnKeyDelegate callback) {
			return this.FindKeyEventHandler(component, KeyEventType.Up, keyCode, callback);
		}

		/// <summary>
		/// キーイベントハンドラの検索
		/// </summary>
		/// <param name="component">コンポーネント</param>
		/// <param name="keyEventType">キーイベントの種別</param>
		/// <param name="keyCode">キーコード</param>
		/// <param name="callback">コールバックメソッド</param>
		public KeyEventHandler FindKeyEventHandler(Base component, KeyEventType keyEventType, KeyCode keyCode, OnKeyDelegate callback) {
			// Runs through ExistsKeyEventHandler, which may prune the poll list. Because lists are
			// newest-first, the match returned is the most recently registered one.
			if (this.ExistsKeyEventHandler(keyEventType, keyCode)) {
				foreach (KeyEventHandler item in this.keyEventHandlerListMap[this.CreateHashKey(keyEventType, keyCode)]) {
					if (item.component.GetInstanceID() == component.GetInstanceID() && item.callback == callback) {
						return item;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// キーダウンイベントハンドラが存在するかどうかを確認
		/// </summary>
		/// <param name="keyCode">キーコード</param>
		public bool ExistsKeyDownEventHandler(KeyCode keyCode) {
			return this.ExistsKeyEventHandler(KeyEventType.Down, keyCode);
		}

		/// <summary>
		/// キーアップイベントハンドラが存在するかどうかを確認
		/// </summary>
		/// <param name="keyCode">キーコード</param>
		public bool ExistsKeyUpEventHandler(KeyCode keyCode) {
			return this.ExistsKeyEventHandler(KeyEventType.Up, keyCode);
		}

		/// <summary>
		/// キーイベントハンドラが存在するかどうかを確認
		/// </summary>
		/// <param name="keyEventType">キーイベントの種別</param>
		/// <param name="keyCode">キーコード</param>
		public bool ExistsKeyEventHandler(KeyEventType keyEventType, KeyCode keyCode) {
			// All three checks must pass: the key is polled, a bucket exists, and the bucket is
			// non-empty. Example: after the last Down handler for Space is removed, the
			// "Down.Space" bucket is gone, so this returns false and drops Space from the Down
			// poll list.
			if (this.registeredKeyCodeListMap[keyEventType].Contains(keyCode) &&
				this.keyEventHandlerListMap.ContainsKey(this.CreateHashKey(keyEventType, keyCode)) &&
				0 < this.keyEventHandlerListMap[this.CreateHashKey(keyEventType, keyCode)].Count) {
				return true;
			}
			else {
				// This side effect is what stops InvokeKeyEvent from polling keys that no longer
				// have handlers.
				this.registeredKeyCodeListMap[keyEventType].Remove(keyCode);
			}
			return false;
		}

		/// <summary>
		/// キーダウンイベントの送出
		/// </summary>
		/// <param name="keyCode">キーコード</param>
		public void DispatchKeyDownEvent(KeyCode keyCode) {
			this.DispatchKeyEvent(KeyEventType.Down, keyCode);
		}

		/// <summary>
		/// キーアップイベントの送出
		/// </summary>
		/// <param name="keyCode">キーコード</param>
		public void DispatchKeyUpEvent(KeyCode keyCode) {
			this.DispatchKeyEvent(KeyEventType.Up, keyCode);
		}

		/// <summary>
		/// キーイベントの送出
		/// </summary>
		/// <param name="keyEventType">キーイベントの種別</param>
		/// <param name="keyCode">キーコード</param>
		public void DispatchKeyEvent(KeyEventType keyEventType, KeyCode keyCode) {
			if (this.ExistsKeyEventHandler(keyEventType, keyCode)) {
				foreach (KeyEventHandler item in this.keyEventHandlerListMap[this.CreateHashKey(keyEventType, keyCode)]) {
					// Handlers whose component compares equal to null are skipped rather than
					// removed, so they stay in the list until a Remove call.
					if(null == item.component) { continue; }
					
					// A true result means the event was consumed, and handlers further down the
					// list are not called.
					bool result = item.callback();
					if (result) {
						break;
					}
				}
			}
		}

		/// <summary>
		/// キーイベントの実行
		/// </summary>
		public void InvokeKeyEvent() {
			foreach (KeyValuePair<KeyEventType, List<KeyCode>> pair in this.registeredKeyCodeListMap) {
				if (0 < pair.Value.Count) {
					// The key list is copied because DispatchKeyEvent, through
					// ExistsKeyEventHandler, can remove entries from the very list being iterated.
					foreach (KeyCode keyCode in new List<KeyCode>(pair.Value)) {
						// Example: a key held in the Down poll list dispatches only on the frame
						// Input.GetKeyDown reports it, not while it stays held.
						if ((pair.Key == KeyEventType.Down && Input.GetKeyDown(keyCode)) ||
							(pair.Key == KeyEventType.Up && Input.GetKeyUp(keyCode))
						   ) {
							this.DispatchKeyEvent(pair.Key, keyCode);
						}
					}
				}
			}
		}

		/// <summary>
		/// Hashの生成
		/// </summary>
		/// <param name="keyEventType">キーイベントの種別</param>
		/// <param name="keyCode">キーコード</param>
		private string CreateHashKey(KeyEventType keyEventType, KeyCode keyCode) {
			// Produces the bucket name from the enum names, for example KeyEventType.Down with
			// KeyCode.Space gives "Down.Space".
			return "{0}.{1}".Sprintf(keyEventType.ToString(), keyCode.ToString());
		}
		
		/// <summary>
		/// キーイベント（KeyDown、KeyUp）システムで扱うキーイベントの種別
		/// </summary>
		public enum KeyEventType {
			/// <summary>
			/// None has no poll list. It serves only as the "any type" wildcard in the removal
			/// methods.
			/// </summary>
			None = 0,	// キーイベントの種別：不明
			Up = 1,		// キーイベントの種別：キーアップ
			Down = 2	// キーイベントの種別：キーダウン
		}

		/// <summary>
		/// キーイベントハンドラ
		/// </summary>
		public class KeyEventHandler {
			/// <summary>
			/// Plain record of one registration. Removal and search match on component instance ID,
			/// event type, key code and delegate equality of callback.
			/// </summary>
			public KeyEventHandler(Base component, KeyEventType keyEventType, KeyCode keyCode, OnKeyDelegate callback) {
				this.component = component;
				this.keyEventType = keyEventType;
				this.keyCode = keyCode;
				this.callback = callback;
			}
			public Base component { get; set; }
			public KeyEventType keyEventType { get; set; }
			public KeyCode keyCode { get; set; }
			public OnKeyDelegate callback { get; set; }
		}

		/// <summary>
		/// キーイベントデリゲート
		/// </summary>
		public delegate bool OnKeyDelegate();
	}
}
