/*
 * Fills a raw-image assembly from one of three sources: a base64 data URI given directly, an image
 * file fetched from a URL, or a JSON API whose response a caller-supplied delegate turns into a
 * data URI. Each factory stores its source settings and sets loadType last. Start waits until
 * loadType leaves None, then LoadImage starts a coroutine that waits for the fields its load type
 * needs and dispatches to the matching loader. Both remote paths report through the optional
 * success and failure callbacks. Every path hands the decoded bytes or texture to ResourceLoader
 * for the image.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text.RegularExpressions;

using UnityEngine;
using MiniJSON;

using ZennoVik.Libraries;
using ZennoVik.Utilities;


namespace ZennoVik.Behaviours
{
	public class RemoteImage : Base
	{
		#region Constants & Enumerations
		
		/* Enumerations */
		public enum LoadType
		{
			/// <summary>
			/// None keeps Start waiting, and the other values select the loader used by
			/// LoadImageCoroutine.
			/// </summary>
			None =  0,
			Direct = 1,
			RemoteURL =  2,
			RemoteAPI =  3
		}
		
		/* Callback */
		public delegate void OnLoadFailureDelegate(HTTP.ErrorCode errorCode, string errorMessage);
		
		public delegate void OnLoadSucceedDelegate();
		
		/// <summary>
		/// Receives the deserialized API response, which is null when the response is not a JSON
		/// object, and returns the data URI to decode. A null or empty return is reported as a
		/// failure.
		/// </summary>
		public delegate string ParseAPIResultDelegate(IDictionary json);
		
		#endregion
		
		
		#region Public Static Methods
		
		public static RemoteImage AddComponentTo(ZennoVik.Assemblies.Core.Base assembly, string dataURI)
		{
			// All three factories require an assembly that implements IAssemblyRawImage and throw
			// otherwise.
			if (false == (assembly is ZennoVik.Assemblies.Core.IAssemblyRawImage))
			{
				throw new ZennoVikException("Assembly is not instance of `RawImage`");
			}
			
			RemoteImage remoteImage = assembly.gameObject.AddComponent<RemoteImage>();
			remoteImage.assembly = assembly;
			remoteImage.dataURI = dataURI;
			remoteImage.loadType = RemoteImage.LoadType.Direct;
			
			return remoteImage;
		}
		
		public static RemoteImage AddComponentTo(ZennoVik.Assemblies.Core.Base assembly, string remoteURL, Dictionary<string, object> requestParameterDict, OnLoadSucceedDelegate onLoadSucceedDelegate = null, OnLoadFailureDelegate onLoadFailureDelegate = null)
		{
			if (false == (assembly is ZennoVik.Assemblies.Core.IAssemblyRawImage))
			{
				throw new ZennoVikException("Assembly is not instance of `RawImage`");
			}
			
			RemoteImage remoteImage = assembly.gameObject.AddComponent<RemoteImage>();
			remoteImage.assembly = assembly;
			remoteImage.remoteURL = remoteURL;
			// Null arguments are skipped, so those fields keep their null defaults.
			if (null != requestParameterDict)
			{
				remoteImage.requestParameterDict = requestParameterDict;
			}
			if (null != onLoadSucceedDelegate)
			{
				remoteImage.onLoadSucceedDelegate = onLoadSucceedDelegate;
			}
			if (null != onLoadFailureDelegate)
			{
				remoteImage.onLoadFailureDelegate = onLoadFailureDelegate;
			}
			
			// Set last because Start waits for this value, so the other fields are already in
			// place when loading begins.
			remoteImage.loadType = RemoteImage.LoadType.RemoteURL;
			
			return remoteImage;
		}
		
		public static RemoteImage AddComponentTo(ZennoVik.Assemblies.Core.Base assembly, string remoteURL, Dictionary<string, object> requestParameterDict, ParseAPIResultDelegate callback, OnLoadSucceedDelegate onLoadSucceedDelegate = null, OnLoadFailureDelegate onLoadFailureDelegate = null)
		{
			if (false == (assembly is ZennoVik.Assemblies.Core.IAssemblyRawImage))
			{
				throw new ZennoVikException("Assembly is not instance of `RawImage`");
			}
			
			RemoteImage remoteImage = assembly.gameObject.AddComponent<RemoteImage>();
			remoteImage.assembly = assembly;
			remoteImage.parseAPIResultDelegate = callback;
			remoteImage.remoteURL = remoteURL;
			if (null != requestParameterDict)
			{
				remoteImage.requestParameterDict = requestParameterDict;
			}
			if (null != onLoadSucceedDelegate)
			{
				remoteImage.onLoadSucceedDelegate = onLoadSucceedDelegate;
			}
			if (null != onLoadFailureDelegate)
			{
				remoteImage.onLoadFailureDelegate = onLoadFailureDelegate;
			}
			remoteImage.loadType = RemoteImage.LoadType.RemoteAPI;
			
			return remoteImage;
		}
		#endregion
		
		#region Public Methods
		
		public override IEnumerator Start()
		{
			// The image is looked up from the assembly's Image component, and without one this
			// component is destroyed.
			if (null == image)
			{
				GameObject.Destroy(this);
			}
			
			while (this.loadType == LoadType.None)
			{
				yield return null;
			}
			
			LoadImage();
			
			yield return StartCoroutine( base.Start() );
		}
		
		/* Load Image */
		public void LoadImage()
		{
			StartCoroutine(LoadImageCoroutine());		
		}
		
		private IEnumerator LoadImageCoroutine()
		{
			switch ( this.loadType )
			{
				case LoadType.Direct:
					// Each branch waits a frame at a time until the fields its loader reads are
					// filled, so those fields may be set after the component is added.
					while (string.IsNullOrEmpty(this.dataURI))
					{
						yield return null;
					}
					this.LoadImageByDirect();
					break;
				
				case LoadType.RemoteURL:
					while (string.IsNullOrEmpty(this.remoteURL))
					{
						yield return null;
					}
					this.LoadImageByRemoteURL();
					break;
				
				case LoadType.RemoteAPI:
					while (string.IsNullOrEmpty(this.remoteURL) || null == this.parseAPIResultDelegate)
					{
						yield return null;
					}
					this.LoadImageByRemoteAPI();
					break;
					
				default:
					break;
			}
		}
		
		/* Load Image */
		private void LoadImageByDirect()
		{
			//default: delete data:image/jpeg;base64, and conver string to bytes
			if (string.IsNullOrEmpty(this.dataURI))
				return;
			// Only a leading png, jpg or jpeg data URI header is removed, and a bare base64 string
			// passes through unchanged. For example, data:image/png;base64, is stripped and the
			// remainder is decoded.
			byte[] sourceImageBytes = Convert.FromBase64String(Regex.Replace(this.dataURI, "^data:image/(png|jpe?g);base64,", string.Empty));
			/* Make Image */
			ResourceLoader.instance.LoadImage(this.image, sourceImageBytes);
		}
		
		
		
		private void LoadImageByRemoteURL()
		{
			StartCoroutine(LoadImageByRemoteURLCoroutine());
		}
		
		private IEnumerator LoadImageByRemoteURLCoroutine()
		{
			string urlPath = ""; 
			
			// The request parameters are appended to the URL as a query string built by
			// HTTP.CreateQueryString.
			urlPath = remoteURL + HTTP.CreateQueryString(this._requestParameterDict, true);

			/* WWW Data */
			WWW WWWData = new WWW(urlPath);
			
			/* Waiting to make WWW data */
			yield return WWWData;
			
			/* If error */
			if (false == string.IsNullOrEmpty(WWWData.error))
			{
				// On a download error, the failure callback gets ServerError with the WWW error
				// text, the request is released, and the success path is skipped.
				if (null != this.onLoadFailureDelegate)
				{
					this.onLoadFailureDelegate(HTTP.ErrorCode.ServerError, WWWData.error);
				}
				WWWData.Dispose();
				WWWData = null;
				yield break;
			}
			
			/* Make Image */
			ResourceLoader.instance.LoadImage(this.image, WWWData.texture);
			
			
			// Success is reported only after the texture has been handed to ResourceLoader.
			if( null != this.onLoadSucceedDelegate)
			{
				this.onLoadSucceedDelegate();
			}
			
			/* Release */
			WWWData.Dispose();
			WWWData = null;
		}

		/* Load Image */
		private void LoadImageByRemoteAPI()
		{
			// The response text is parsed as JSON, the delegate extracts a data URI from it, and
			// that URI is decoded the same way as on the direct path. Transport errors go straight
			// to the failure callback with their own code.
			HTTP.GET(this.remoteURL, this._requestParameterDict, null, true, 30, 3, (string responseText, Dictionary<string, string> responseHeaders) =>
			{
				IDictionary json = Json.Deserialize(responseText) as IDictionary;
				
				string dataURI = this.parseAPIResultDelegate(json);
				
				// An empty result from the delegate ends here as an Unknown failure without
				// touching the image.
				if ( string.IsNullOrEmpty(dataURI) )
				{
					if (null != this.onLoadFailureDelegate)
					{
						this.onLoadFailureDelegate(HTTP.ErrorCode.Unknown, "Failure parse DataURI.");
					}
					return;
				}

				byte[] sourceImageBytes = Convert.FromBase64String(Regex.Replace(dataURI, "^data:image/(png|jpe?g);base64,", string.Empty));
				ResourceLoader.instance.LoadImage(this.image, sourceImageBytes);
				
				if( null != this.onLoadSucceedDelegate)
				{
					this.onLoadSucceedDelegate();
				}
				
				
			}, 
			null, 
			(HTTP.ErrorCode errorCode, string errorMessage) =>
			{
				if (null != this.onLoadFailureDelegate)
				{
					this.onLoadFailureDelegate(errorCode, errorMessage);
				}
			});
		}
	
		#endregion
		
		#region Public Properties
		
		public RemoteImage.LoadType loadType
		{
			get
			{
				return this._loadType;
			}		
			set
			{
				if (this._loadType != value)
				{
					this._loadType = value;	
				}
			}
		}
		
		private ZennoVik.Assemblies.Core.Image image
		{
			get
			{
				if (null == this._image)
				{
					// Looked up once on first use and cached in _image.
					this._image = this.assembly.GetComponent<ZennoVik.Assemblies.Core.Image>();
				}
				
				return this._image;
			}		
		}
		
		public string dataURI
		{
			get
			{
				return this._dataURI;
			}		
			set
			{
				if (this._dataURI != value)
				{
					this._dataURI = value;
				}
			}
		}
		
		public string remoteURL
		{
			get
			{
				return this._remoteURL;
			}		
			set
			{
				if (this._remoteURL != value)
				{
					this._remoteURL = value;
				}
			}
		}
		
		public Dictionary<string, object> requestParameterDict
		{
			get
			{
				return this._requestParameterDict;
			}
			set
			{
				if (this._requestParameterDict != value)
				{
					this._requestParameterDict = value;
				}
			}
		}
		
		public OnLoadSucceedDelegate onLoadSucceedDelegate
		{
			get
			{
				return this._onLoadSucceedDelegate;
			}
			set
			{
				if (this._onLoadSucceedDelegate != value)
				{
					this._onLoadSucceedDelegate = value;
				}
			}
		}
		
		public OnLoadFailureDelegate onLoadFailureDelegate
		{
			get
			{
				return this._onLoadFailureDelegate;
			}
			set
			{
				if (this._onLoadFailureDelegate != value)
				{
					this._onLoadFailureDelegate = value;
				}
			}
		}
		
		public ParseAPIResultDelegate parseAPIResultDelegate
		{
			get
			{
				return this._parseAPIResultDelegate;
			}
			set
			{

				if (this._parseAPIResultDelegate != value)
				{
					this._parseAPIResultDelegate = value;
				}
			}
		}
		#endregion
		
		#region Fields
		
		/// <summary>
		/// Starts as None so that a component added without a factory keeps Start waiting.
		/// </summary>
		private LoadType _loadType = LoadType.None;
		
		private ZennoVik.Assemblies.Core.Image _image = null;
		
		private string _dataURI = string.Empty;
		
		private string _remoteURL= string.Empty;
		
		private	Dictionary<string, object> _requestParameterDict = null;
		
		/* Callback */
		private OnLoadSucceedDelegate _onLoadSucceedDelegate = null;
		
		private OnLoadFailureDelegate _onLoadFailureDelegate = null;
		
		private ParseAPIResultDelegate _parseAPIResultDelegate = null;

		#endregion
	}
}
