// 自動生成
namespace JalsaTia.Common.Avatar.Application.Enumerate
{
	/// <summary>
	/// 性別定義
	/// </summary>
	public static class G2
	{
		/// <summary>未定義 - アバターの性別分け生成タイプ</summary>
		public const GenderGenerationType Undefined = GenderGenerationType.Undefined;
		/// <summary>男の子 - アバターの性別分け生成タイプ</summary>
		public const GenderGenerationType Boy = GenderGenerationType.Boy;
		/// <summary>女の子 - アバターの性別分け生成タイプ</summary>
		public const GenderGenerationType Girl = GenderGenerationType.Girl;
		/// <summary>男の人 - アバターの性別分け生成タイプ</summary>
		public const GenderGenerationType Man = GenderGenerationType.Man;
		/// <summary>女の人 - アバターの性別分け生成タイプ</summary>
		public const GenderGenerationType Woman = GenderGenerationType.Woman;
	}

	/// <summary>
	/// 性別分け生成タイプ
	/// </summary>
	public enum GenderGenerationType
	{
		/// <summary>未定義</summary>
		Undefined,
		/// <summary>男の子</summary>
		Boy,
		/// <summary>女の子</summary>
		Girl,
		/// <summary>男の人</summary>
		Man,
		/// <summary>女の人</summary>
		Woman,
	}

	/// <summary>
	/// 性別定義
	/// </summary>
	public enum GenderType
	{
		/// <summary>未定義</summary>
		Undefined,
		/// <summary>雄</summary>
		Male,
		/// <summary>雌</summary>
		Female,
		Boy = Male,
		Girl = Female,
		None,
	}

	/// <summary>
	/// 生成属性タイプ
	/// </summary>
	public enum GenerationType
	{
		/// <summary>未定義</summary>
		Undefined,
		/// <summary>大人</summary>
		Adult,
		/// <summary>子供</summary>
		Child,
		High,
	}

	/// <summary>
	/// アバターレイヤータイプ定義
	/// </summary>
	public enum LayerType
	{
		/// <summary>髪</summary>
		Hair,
		/// <summary>髪装飾品</summary>
		HairAccessory,
		/// <summary>髪の色</summary>
		HairColor,
		/// <summary>顔</summary>
		Face,
		/// <summary>身体</summary>
		Body,
		/// <summary>身体服</summary>
		BodyClothes,
		/// <summary>腕</summary>
		Arm,
		/// <summary>腕服</summary>
		ArmClothes,
		/// <summary>左腕</summary>
		ArmLeft,
		/// <summary>右腕</summary>
		ArmRight,
		/// <summary>左脚</summary>
		LegLeft,
		/// <summary>右脚</summary>
		LegRight,
		/// <summary>腰</summary>
		Hip,
		/// <summary>頭</summary>
		Head,
		/// <summary>顔装飾品</summary>
		FaceAccessory,
	}

	/// <summary>
	/// アバターポーズタイプ定義
	/// </summary>
	public enum PoseType
	{
		/// <summary>未定義</summary>
		Undefined,
		/// <summary>全面背景肩上</summary>
		FrontShoulder,
		/// <summary>全面背景全身</summary>
		FrontFull,
		/// <summary>側面背景全身</summary>
		SideFull,
		Stand,
		Up,
		Sitting,
		Normal,
	}
}
