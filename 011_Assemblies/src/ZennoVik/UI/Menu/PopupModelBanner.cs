using System;
using UnityEngine;

namespace ZennoVik.UI.Menu
{
	
	/// <summary>
	/// Popup model banner.
	/// </summary>
	[Serializable]
	public class PopupModelBanner
	{
		/// <summary>
		/// Field names match the JSON keys exactly because JsonUtility maps by serialized field
		/// name, so renaming them silently drops the data.
		/// </summary>
		[SerializeField]private int id = 0;
		[SerializeField]private string image_url;
		[SerializeField]private string icon_url;
		/// <summary>
		/// Enable and expiry times are kept as raw strings, and nothing shown here parses or checks
		/// them.
		/// </summary>
		[SerializeField]private string enabled_at;
		[SerializeField]private string expired_at;
		/// <summary>
		/// PlaceCode is compared case-sensitively against the lowercased PlaceCode enum name, so
		/// server values must be lowercase.
		/// </summary>
		[SerializeField]private string place_code;
		[SerializeField]private string redirect_url;
		/// <summary>
		/// Interval defaults to 0 when the JSON omits it.
		/// </summary>
		[SerializeField]private int interval = 0;

		#region properties
		/// <summary>
		/// Id.
		/// </summary>
		public int Id {
			get { return this.id; }
			set { this.id = value; }
		}

		/// <summary>
		/// Gets or sets the image URL.
		/// </summary>
		/// <value>The image URL.</value>
		public string ImageURL{
			get { return this.image_url; }
			set { this.image_url = value; }
		}

		/// <summary>
		/// Gets or sets the icon URL.
		/// </summary>
		/// <value>The icon URL.</value>
		public string IconURL{
			get { return this.icon_url; }
			set { this.icon_url = value; }
		}

		/// <summary>
		/// When this banner enabled at this time.
		/// </summary>
		public string EnabledAt{
			get { return this.enabled_at; }
			set { this.enabled_at = value; }
		}

		/// <summary>
		/// When this banner expired at this time.
		/// </summary>
		public string ExpiredAt{
			get { return this.expired_at; }
			set { this.expired_at = value; }
		}

		/// <summary>
		/// Gets or sets the place.
		/// </summary>
		/// <value>The place.</value>
		public string PlaceCode{
			get { return this.place_code; }
			set { this.place_code = value; }
		}

		/// <summary>
		/// The redirect URL.
		/// </summary>
		public string RedirectURL{
			get { return this.redirect_url; }
			set { this.redirect_url = value; }
		}

		/// <summary>
		/// The time to open the banner.
		/// </summary>
		public int Interval{
			get { return this.interval; }
			set { this.interval = value; }
		}
		#endregion properties
	}
}
