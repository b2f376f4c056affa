/*
 * Payment-screen banner link. When its failover URL contains the custom URL scheme, Open saves the
 * URL's last path segment in PlayerPrefs and loads a pavilion from that URI inside the app. Any
 * other URL goes to the base Open.
 */
using UnityEngine;

using System.Linq;

using System.Collections.Generic;

using System.Collections;



using static ZennoVik.Assemblies.Base;

using ZennoVik.UI.CommonLinks;

using JalsaTia.Common.Projects.Application.Enumerates;

using Models.Main;

using ZennoVik.Libraries;

using System;



using JalsaTia.Legacy.Common;



namespace Assemblies.Pavilion03.Payment

{

	public class AppLink : ZennoVik.UI.CommonLinks.AppLink

	{

		#region 定義

		/// <summary>
		/// Matched with Contains, so the scheme can appear anywhere in urlFailover.
		/// </summary>
		private const string CUSTOM_URL_SCHEMA = "jalsatia://";

		private const string PREFS_KEY_DIRECT_LAUNCH = "DirectLaunch";

		#endregion

		public AppLink()

		{

		}



		public override void Prepare()

		{

			// type and mode are assigned before base.Prepare is called.
			type = AppLink.Type.GasolinePayment; // プロジェクト名-画面名を記入

			mode = ZennoVik.UI.CommonLinks.AppLink.Mode.Banner; // 通常 or バナー モード

			

			base.Prepare();



			onPrepareDelegateList.Add(()=>{

				return true;

			});

		}



		public override IEnumerator Perform()

		{

			yield return StartCoroutine(base.Perform());

		}

		public override void Open()

		{

			if(urlFailover.Contains(CUSTOM_URL_SCHEMA))

			{

				PlayerPrefs.SetString(PREFS_KEY_DIRECT_LAUNCH, urlFailover.Split(new char[] { '/' }).Last());

				PlayerPrefs.Save();



				PavilionLoader.LoadWithURI(new Uri(urlFailover));

			}

			else

			{

				base.Open();

			}

		}

	}

}
