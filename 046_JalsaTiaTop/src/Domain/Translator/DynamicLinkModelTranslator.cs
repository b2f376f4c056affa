namespace JalsaTia.Top.Domain.Translator
{
	using System;
	using ExtraLinq;
	using CAFU.Core.Domain.Translator;
	using global::Domain.Model;
	using JalsaTia.Top.Utility;

	/// <summary>
	/// DynamicLinkModelへの変換.
	/// </summary>
	public class DynamicLinkModelTranslator : IModelTranslator<Uri, IDynamicLinkModel>
	{
		/// <summary>
		/// Entity のデータを Model データクラスに変換する.
		/// </summary>
		/// <returns>変換後 Model データクラス.</returns>
		/// <param name="uri">変換対象 Uri データ.</param>
		public IDynamicLinkModel Translate(Uri uri)
		{
			// The query string is split into a map and kept alongside the full URI.
			return new DynamicLinkModel(uri, uri.GetQueryMap());
		}		
	}
}
