using System.Collections.Generic;
using CAFU.Core.Data.Entity;

namespace JalsaTia.Elnotra.Data.Entity
{
	/// <summary>
	/// 寿司名ボイスのエンティティインターフェース
	/// </summary>
	public interface ISushiNameVoiceEntity : IEntity
	{
		/// <summary>
		/// 寿司名ボイスリスト
		/// </summary>
		List<SushiNameVoiceEntity.SushiNameVoice> SushiNameVoiceList { get;}
	}
}
