/*
 * App-wide constants: store and advertising type codes, preference key names, API and web paths,
 * and a table from CakeType to a count-play parameter number. Const values are copied into calling
 * code at compile time, so changing one needs every user rebuilt. The table is static readonly,
 * which fixes only the reference; its entries can still change at runtime.
 */
using System.Collections.Generic;
using Models.Pavilion01.Enumerates;

public class Constant {
	
	public const int MARKET_TYPE = 1; // GooglePlay:1
	// ホーム画面再表示時に使用する値
	public const string
		PLAYER_PREF_KEY_LAST_SELECTED_RING_ITEM_INDEX_FORMAT = "lastSelectedRingItemIndex{0}",
		PLAYER_PREF_KEY_LAST_MENU_SELECTED = "lastMenuSelected";
	//定数
	public const string ADVERTISE_OFFLINE_URL_NORMAL = "tv.zennovik.app.ThomasPuzzle:";
	public const string ADVERTISE_OFFLINE_URL_FAILOVER = "https://play.google.com/store/apps/details?id=tv.zennovik.app.ThomasPuzzle";
	//広告タイプ	
	public const int ADVERTISE_TYPE_CAKE = 1;
	public const int ADVERTISE_TYPE_HAMBURG = 2;
	public const int ADVERTISE_TYPE_HAMBURG_TITLE = 201;
	public const int ADVERTISE_TYPE_HAMBURG_FINISH = 202;
	public const int ADVERTISE_TYPE_GASOLINE = 3;
	public const int ADVERTISE_TYPE_DENTIST = 4;
	public const int ADVERTISE_TYPE_HAMBURGER = 5;
	public const int ADVERTISE_TYPE_CAKE_COZY_CORNER = 6;
	/// <summary>
	/// CAKE_SPECIAL through CAKE_30 run from 607 to 630 without gaps, and each numbered one is 600
	/// plus its suffix; for example, CAKE_15 is 615.
	/// </summary>
	public const int ADVERTISE_TYPE_CAKE_SPECIAL = 607;
	public const int ADVERTISE_TYPE_CAKE_08 = 608;
	public const int ADVERTISE_TYPE_CAKE_09 = 609;
	public const int ADVERTISE_TYPE_CAKE_10 = 610;
	public const int ADVERTISE_TYPE_CAKE_11 = 611;
	public const int ADVERTISE_TYPE_CAKE_12 = 612;
	public const int ADVERTISE_TYPE_CAKE_13 = 613;
	public const int ADVERTISE_TYPE_CAKE_14 = 614;
	public const int ADVERTISE_TYPE_CAKE_15 = 615;
	public const int ADVERTISE_TYPE_CAKE_16 = 616;
	public const int ADVERTISE_TYPE_CAKE_17 = 617;
	public const int ADVERTISE_TYPE_CAKE_18 = 618;
	public const int ADVERTISE_TYPE_CAKE_19 = 619;
	public const int ADVERTISE_TYPE_CAKE_20 = 620;
	public const int ADVERTISE_TYPE_CAKE_21 = 621;
	public const int ADVERTISE_TYPE_CAKE_22 = 622;
	public const int ADVERTISE_TYPE_CAKE_23 = 623;
	public const int ADVERTISE_TYPE_CAKE_24 = 624;
	public const int ADVERTISE_TYPE_CAKE_25 = 625;
	public const int ADVERTISE_TYPE_CAKE_26 = 626;
	public const int ADVERTISE_TYPE_CAKE_27 = 627;
	public const int ADVERTISE_TYPE_CAKE_28 = 628;
	public const int ADVERTISE_TYPE_CAKE_29 = 629;
	public const int ADVERTISE_TYPE_CAKE_30 = 630;
	//比較モード時のリスト
	public const int ADVERTISE_TYPE_MENU = 10001;

	// API URI
	public const string API_URI_COUNT_PLAY = "/{locale}/jalsaTia/set/count/play";
	/// <summary>
	/// {locale} is a named token, and string.Format accepts only numeric indexes such as the {0} in
	/// WEBVIEW_URI_INTRODUCTION_MOVIE, so this token has to be substituted by other means, such as
	/// string.Replace.
	/// </summary>
	public const string API_URI_MENU = "/{locale}/jalsaTia/get/menu";

	// API count_play parameter type
	public static readonly Dictionary<CakeType, int> API_COUNT_PLAY_PARAMETER_TYPE_MAP = new Dictionary<CakeType, int>(){
		{CakeType.Special, 775},
		{CakeType.Cake08, 776},
		{CakeType.Cake09, 777},
		{CakeType.Cake10, 778},
		{CakeType.Cake11, 779},
		{CakeType.Cake11_2, 779},
		{CakeType.Cake12, 780},
		{CakeType.Cake13, 781},
		{CakeType.Cake14, 782},
		{CakeType.Cake15, 783},
		{CakeType.Cake16, 784},
		{CakeType.Cake17, 785},
		{CakeType.Cake18, 786},
		{CakeType.Cake19, 787},
		{CakeType.Cake20, 788},
		{CakeType.Cake21, 789},
		{CakeType.Cake22, 790},
		{CakeType.Cake23, 791},
		{CakeType.Cake24, 792},
		{CakeType.Cake25, 793},
		{CakeType.Cake26, 794},
		{CakeType.Cake27, 795},
		{CakeType.Cake28, 796},
		{CakeType.Cake29, 797},
		{CakeType.Cake30, 798}
	};

	/// <summary>
	/// The pavilion numbers 513 to 518 are consecutive. The cake map above covers 775 to 798, where
	/// Cake11 and Cake11_2 share 779, so 24 numbers serve 25 keys. Reading the map with its indexer
	/// throws KeyNotFoundException for any CakeType that is not listed.
	/// </summary>
	public const int API_COUNT_PLAY_PARAMETER_TYPE_PAVILION_01 = 513; // ケーキ屋さん
	public const int API_COUNT_PLAY_PARAMETER_TYPE_PAVILION_02 = 514; // ハンバーグ屋さん
	public const int API_COUNT_PLAY_PARAMETER_TYPE_PAVILION_03 = 515; // ガソリンスタンド
	public const int API_COUNT_PLAY_PARAMETER_TYPE_PAVILION_04 = 516; // 歯医者さん
	public const int API_COUNT_PLAY_PARAMETER_TYPE_PAVILION_05 = 517; // ハンバーガー屋さん
	public const int API_COUNT_PLAY_PARAMETER_TYPE_PAVILION_06 = 518; // ハッピーセット屋さん
	
	// WebPage URI
	public const string WEBPAGE_URI_AGREEMENT = "/{locale}/app/code0007/agreement/Android";
	
	// WebView URI
	public const string WEBVIEW_URI_INTRODUCTION_MOVIE = "/ja_JP/common/app/introduction?application_id={0}";
}
