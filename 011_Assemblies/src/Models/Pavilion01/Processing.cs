/*
 * Builds, as one lazily created object, the ordered list of steps for making the chosen cake,
 * along with its sponge images and sprite-sheet paths. Initialize clears the shared lists, puts an
 * Invalid placeholder at index 0, then switches on Cake.instance.cakeType to fill startUpAtlas,
 * spongeDataList, stepList and two offsets. Most typed Step subclass constructors check the step
 * type against their own group, throw StepTypeUnmatchException otherwise, and prefix short sheet
 * names with Pavilion01/Processing/. For the Special cake the list stops at SelectCream, and
 * CakeTypeSpecial.CreamSelected appends the rest, so a later Initialize would clear those steps.
 */
using UnityEngine;
using System.Collections.Generic;
using Assemblies.Pavilion01.Processing;
using Models.Pavilion01.Enumerates;
using ZennoVik;
namespace Models.Pavilion01
{
	public class Processing : Base
	{
		#region singleton
		/// <summary>
		/// Holds the single instance; it stays null until the instance property is first read.
		/// </summary>
		private static Processing _instance;

		/// <summary>
		/// Private so that the instance property is the only way to get a Processing object.
		/// </summary>
		private Processing()
		{
		}

		/// <summary>
		/// Creates the object on the first read and returns that same object afterwards, so the
		/// lists and offsets below live as long as the static field keeps it and are shared by
		/// every caller.
		/// </summary>
		public static Processing instance
		{
			get {
				if( _instance == null ) {
					_instance = new Processing();
				}
				return _instance;
			}
		}
		#endregion

		/// <summary>
		/// One sponge image: a full sheet path, a sprite name and a starting alpha. Entries sit in
		/// spongeDataList in the order Initialize adds them, and the indices that view and change
		/// steps carry stay within that range, e.g. 0 to 4 for Cake16's five entries.
		/// </summary>
		public class SpongeData
		{
			public string spriteSheetName;
			public string imageName;
			public float alpha;
			public SpongeData( string spriteSheetName, string imageName )
			{
				// The sheet name is stored with the prefix, so callers pass only the tail:
				// Sponge/Parts02 becomes Pavilion01/Processing/Sponge/Parts02.
				this.spriteSheetName = "Pavilion01/Processing/" + spriteSheetName;
				this.imageName = imageName;
				alpha = 1.0f;
			}
			/// <summary>
			/// Cake16 and Cake21 use this overload with alpha 0 for the pieces that their step
			/// lists later target with SpongeFadeIn; the two-argument form always gives 1.
			/// </summary>
			public SpongeData( string spriteSheetName, string imageName, float alpha )
			{
				this.spriteSheetName = "Pavilion01/Processing/" + spriteSheetName;
				this.imageName = imageName;
				this.alpha = alpha;
			}
		}

		/// <summary>
		/// Thrown by the typed step constructors when the StepTypeEnum value is outside the group
		/// that class handles. The message is fixed, so it does not name the rejected value. If it
		/// is thrown inside Initialize, the steps added before it stay in stepList.
		/// </summary>
		public class StepTypeUnmatchException : UnityException
		{
			public StepTypeUnmatchException() : base( "Step Type is Unmatch !!" )
			{
			}
		}

		/// <summary>
		/// Every step kind, grouped by the class that accepts it. Order inside the Spreaders group
		/// matters: spread steps name their image by subtracting SpreadUpperLeft, so
		/// SpreadUpperLeft through EndSpreadCream must stay contiguous and in this order.
		/// </summary>
		public enum StepTypeEnum
		{
			/// <summary>
			/// Used as the placeholder that Initialize puts at index 0 of stepList.
			/// </summary>
			Invalid,			// 無効なステータス

			// Selectors
			SelectCream,		// クリーム選択

			// Cutters
			CutCircle,			// スポンジを切る(丸)
			CutStraight,		// スポンジを切る(直線)
			CutStraightFreePosition,	// スポンジを切る(直線、座標指定有)

			// Movers
			UpperCakeUp,		// 上ケーキを上に上げる
			DropUpperCake,		// 上ケーキを下ろす
			Rotate,				// 上ケーキ回転
			DoUpperCakeUp,		// ケーキ整形終了後に上ケーキを上に上げる
			DropUpperCakeWithChangeImage,	// 上ケーキを下ろしつつ絵を変更する
			/// <summary>
			/// MoveStep's check accepts this value as well, which is how FreeMoveStep, a MoveStep
			/// subclass, passes validation.
			/// </summary>
			FreeMove,			// 自由移動

			// Toppings
			Cream,		// クリームを乗せる
			Fruit,		// フルーツを乗せる
			Jam,		// ジャムを乗せる
			ToppingWithChangeImage,		// トッピングしつつ画像を変更する
			DropToppingWithChangeImage,	// トッピングしつつ画像を変更して落とす

			//Spreaders
			SpreadUpperLeft,	// クリームを塗る(上左側)
			SpreadUpperRight,	// クリームを塗る(上右側)
			SpreadSideLeft,		// クリームを塗る(側左側)
			SpreadSideRight,	// クリームを塗る(側右側)
			/// <summary>
			/// Offset 4 from SpreadUpperLeft, so a spread step of this type is given cakebody_4.
			/// RemoveSpreadCream, next, is not accepted by any spread constructor.
			/// </summary>
			EndSpreadCream,		// クリーム塗り終わり
			RemoveSpreadCream,	// はみ出たクリームを取る

			//Changers
			ChangeSpongeImage,				// スポンジ画像を変更
			ChangeSpongeImageWithFadeout,	// スポンジ画像を変更しつつフェードアウト
			ShowUpperImage,					// 上の画像を表示
			ChangePlateImg,					// Plateの絵を変更

			//Views
			BlackOutOn,				// 画面を暗転させる
			BlackOutOff,			// 暗転を解除する
			ClearAllTopping,		// 全トッピングを破棄
			SpongeFadeIn,			// スポンジをフェードイン
			SpongeFadeOut,			// スポンジをフェードアウト
			RoundCreamFadeOut,		// 丸クリームをフェードアウト
			/// <summary>
			/// Grouped with the view types, but ViewStep rejects it; Cake16 builds it as a plain
			/// Step that carries only a voice name.
			/// </summary>
			PlayVoice,				// ひとことを鳴らす
			CreamRoundFadeOut,  	// クリーム状丸クリームをフェードアウト
			MoveSpongePosition,		// スポンジの座標を指定した座標に移動させる

			//Completers
			CreamCompleted,			// クリームを塗るステップが終了
			AllCompleted			// 制作終了
		}

		/// <summary>
		/// Base record for one step. Its constructors do no validation, so a plain Step can hold
		/// any type; Initialize relies on that for Invalid, SelectCream, PlayVoice and some
		/// UpperCakeUp entries. Subclasses fill the before and after image fields as pairs of sheet
		/// path and sprite name.
		/// </summary>
		public class Step
		{
			public StepTypeEnum step;
			public string voiceName;
			/// <summary>
			/// MoveStep sets this to fadeinout and CompleteStep to complete; the other step classes
			/// leave it null.
			/// </summary>
			public string seName;
			public string beforeImageAtlas;
			public string beforeImageName;
			public string afterImageAtlas;
			public string afterImageName;
			/// <summary>
			/// Set by ToppingStep and by the seven-argument ChangeStep overload; it keeps the
			/// Vector2 default of zero everywhere else.
			/// </summary>
			public Vector2 adjustPosition;
			/// <summary>
			/// Called implicitly by every subclass constructor here, which then sets step itself.
			/// </summary>
			public Step() {
			}
			public Step( StepTypeEnum step ) {
				this.step = step;
			}
			public Step( StepTypeEnum step, string voiceName ) {
				this.step = step;
				this.voiceName = voiceName;
			}
		}
		/// <summary>
		/// A cut step. from and to are stored only for CutStraightFreePosition; circle and straight
		/// cuts keep them at zero even if values are passed.
		/// </summary>
		public class CutStep : Step
		{
			public Vector2 from;
			public Vector2 to;
			public CutStep( StepTypeEnum step )
			{
				Init( step, null, Vector2.zero, Vector2.zero );
			}
			public CutStep( StepTypeEnum step, string voiceName )
			{
				Init( step, voiceName, Vector2.zero, Vector2.zero );
			}
			public CutStep( StepTypeEnum step, string voiceName, Vector2 from, Vector2 to )
			{
				Init( step, voiceName, from, to );
			}
			/// <summary>
			/// All three constructors end here. The type check runs first, so a rejected type
			/// throws before voiceName is assigned.
			/// </summary>
			private void Init( StepTypeEnum step, string voiceName, Vector2 from, Vector2 to )
			{
				switch( step ) {
					// スポンジを切る(丸)
					case StepTypeEnum.CutCircle:
					// スポンジを切る(直線)
					case StepTypeEnum.CutStraight:
						this.step = step;
						break;
					// Example: Cake16 cuts from (0,300) to (0,-300), a vertical line through the
					// origin, then horizontally and then diagonally.
					case StepTypeEnum.CutStraightFreePosition:
						this.step = step;
						this.from = from;
						this.to = to;
						break;
					default:
						throw new StepTypeUnmatchException();
				}
				this.voiceName = voiceName;
			}
		}
		/// <summary>
		/// Moves the sponge piece chosen by spongeIndex from one point to another. It builds
		/// through MoveStep's protected parameterless constructor, so the inherited index keeps its
		/// initial value -1 and only spongeIndex names the piece.
		/// </summary>
		public class FreeMoveStep : MoveStep
		{
			public int spongeIndex;
			public Vector2 from;
			public Vector2 to;
			public FreeMoveStep( StepTypeEnum step, Vector2 from, Vector2 to, int spongeIndex )
			{
				// Voice and image arguments are passed as null, so a free move carries no voice or
				// after image.
				Init( step, null, null, null, from, to, spongeIndex );
			}
			/// <summary>
			/// Overloads MoveStep.Init by adding the two points and the sponge index.
			/// </summary>
			protected void Init( StepTypeEnum step, string voiceName, string afterImageAtlas, string afterImageName, Vector2 from, Vector2 to, int spongeIndex )
			{
				// MoveStep.Init performs the type check with nulls, so seName becomes fadeinout
				// and any mover type is accepted, not only FreeMove. from, to and spongeIndex are
				// set only after the check passes.
				Init( step, null, null, null );
				this.from = from;
				this.to = to;
				this.spongeIndex = spongeIndex;
			}
		}
		/// <summary>
		/// Lift, drop, rotate and free-move steps. Some cakes add UpperCakeUp as a plain Step
		/// instead, and that step skips this class's check and sound name.
		/// </summary>
		public class MoveStep : Step
		{
			/// <summary>
			/// Stays -1 unless the index overload is used; Cake19 passes 1 with DoUpperCakeUp.
			/// </summary>
			public int index = -1;
			/// <summary>
			/// Exists for FreeMoveStep, which runs its own Init instead of one of the public
			/// constructors.
			/// </summary>
			protected MoveStep() {
			}
			public MoveStep( StepTypeEnum step )
			{
				Init( step, null, null, null );
			}
			public MoveStep( StepTypeEnum step, int index )
			{
				// Init does not touch index, so the value set here survives; a rejected type still
				// throws afterwards.
				this.index = index;
				Init( step, null, null, null );
			}
			public MoveStep( StepTypeEnum step, string voiceName )
			{
				Init( step, voiceName, null, null );
			}
			public MoveStep( StepTypeEnum step, string voiceName, string afterImageAtlas, string afterImageName )
			{
				// Only this overload prefixes the atlas. The others pass null, so their
				// afterImageAtlas stays null rather than becoming the bare prefix. Example: Cake13
				// passes Cake13/Parts01, stored as Pavilion01/Processing/Cake13/Parts01.
				Init( step, voiceName, "Pavilion01/Processing/" + afterImageAtlas, afterImageName );
			}
			protected void Init( StepTypeEnum step, string voiceName, string afterImageAtlas, string afterImageName )
			{
				switch( step ) {
					// 上ケーキを上に上げる
					case StepTypeEnum.UpperCakeUp:
					// 上ケーキを下ろす
					case StepTypeEnum.DropUpperCake:
					// 上ケーキ回転
					case StepTypeEnum.Rotate:
					// ケーキ整形終了後に上ケーキを上に上げる
					case StepTypeEnum.DoUpperCakeUp:
					// 上ケーキを下ろしつつ絵を変更する
					case StepTypeEnum.DropUpperCakeWithChangeImage:
					// 自由移動
					case StepTypeEnum.FreeMove:
						this.step = step;
						break;
					default:
						throw new StepTypeUnmatchException();
				}
				// Every accepted mover gets this sound name, FreeMoveStep included.
				seName = "fadeinout";
				this.voiceName = voiceName;
				this.afterImageAtlas = afterImageAtlas;
				this.afterImageName = afterImageName;
			}
		}
		/// <summary>
		/// Places a topping, with a before image (the button or icon picked) and an after image
		/// (the result on the cake), an optional position nudge and a sorting order.
		/// </summary>
		public class ToppingStep : Step
		{
			public int sortingOrder;
			/// <summary>
			/// Left empty for ToppingStepWithChangeImage, whose constructors call init themselves.
			/// </summary>
			public ToppingStep()
			{
			}
			public ToppingStep( StepTypeEnum step, string voiceName, string toppingImageAtlas, string toppingImageName, string toppingAddedImageAtlas, string toppingAddedImageName )
			{
				// Without an adjustment or depth, the position nudge is zero and sortingOrder is
				// -1.
				init( step, voiceName, toppingImageAtlas, toppingImageName, toppingAddedImageAtlas, toppingAddedImageName, new Vector2(0f, 0f) , -1 );
			}
			public ToppingStep( StepTypeEnum step, string voiceName, string toppingImageAtlas, string toppingImageName, string toppingAddedImageAtlas, string toppingAddedImageName, Vector2 adjustPosition )
			{
				init( step, voiceName, toppingImageAtlas, toppingImageName, toppingAddedImageAtlas, toppingAddedImageName, adjustPosition, -1 );
			}
			public ToppingStep( StepTypeEnum step, string voiceName, string toppingImageAtlas, string toppingImageName, string toppingAddedImageAtlas, string toppingAddedImageName, Vector2 adjustPosition, int depth )
			{
				init( step, voiceName, toppingImageAtlas, toppingImageName, toppingAddedImageAtlas, toppingAddedImageName, adjustPosition, depth );
			}
			protected void init( StepTypeEnum step, string voiceName, string toppingImageAtlas, string toppingImageName, string toppingAddedImageAtlas, string toppingAddedImageName, Vector2 adjustPosition, int depth )
			{
				switch( step ) {
					case StepTypeEnum.Cream:				// クリームを乗せる
					case StepTypeEnum.Fruit:				// フルーツを乗せる
					case StepTypeEnum.Jam:					// ジャムを乗せる
					case StepTypeEnum.ToppingWithChangeImage:		// トッピングしつつ画像を変更する
					case StepTypeEnum.DropToppingWithChangeImage:	// トッピングしつつ画像を変更して落とす
						this.step = step;
						break;
					default:
						throw new StepTypeUnmatchException();
				}
				this.voiceName = voiceName;
				// Both atlases get the prefix whatever is passed; a null atlas would become just
				// the prefix, because C# string concatenation treats null as empty.
				this.beforeImageAtlas = "Pavilion01/Processing/" + toppingImageAtlas;
				this.beforeImageName = toppingImageName;
				this.afterImageAtlas = "Pavilion01/Processing/" + toppingAddedImageAtlas;
				this.afterImageName = toppingAddedImageName;
				this.adjustPosition = adjustPosition;
				// depth is stored as sortingOrder: -1 comes from overloads without a depth, and
				// Cake16's caramel topping passes 55.
				this.sortingOrder = depth;
			}
		}
		/// <summary>
		/// Uses the same validation and paths as ToppingStep but always with a zero position nudge.
		/// It does not limit itself to the WithChangeImage types, so any topping type passes.
		/// </summary>
		public class ToppingStepWithChangeImage : ToppingStep
		{
			public ToppingStepWithChangeImage( StepTypeEnum step, string voiceName, string toppingImageAtlas, string toppingImageName, string toppingAddedImageAtlas, string toppingAddedImageName )
			{
				init( step, voiceName, toppingImageAtlas, toppingImageName, toppingAddedImageAtlas, toppingAddedImageName, new Vector2(0f, 0f), -1 );
			}
			public ToppingStepWithChangeImage( StepTypeEnum step, string voiceName, string toppingImageAtlas, string toppingImageName, string toppingAddedImageAtlas, string toppingAddedImageName, int depth )
			{
				init( step, voiceName, toppingImageAtlas, toppingImageName, toppingAddedImageAtlas, toppingAddedImageName, new Vector2(0f, 0f), depth );
			}
		}
		/// <summary>
		/// Spreads cream. Upper-left and upper-right spreads also get a clay before image from
		/// Clay/Parts01, and every spread gets a cakebody sprite chosen by its offset in the enum.
		/// </summary>
		public class SpreadStep : Step
		{
			/// <summary>
			/// Lets the subclasses set the fields themselves.
			/// </summary>
			public SpreadStep()
			{
			}
			/// <summary>
			/// The form CreamSelected uses: the clay images are fixed to the clay3 pair and the
			/// cream sheet has no number.
			/// </summary>
			public SpreadStep( StepTypeEnum step, string baseName )
			{
				switch( step ) {
					case StepTypeEnum.SpreadUpperLeft:	// クリームを塗る(上左側)
					case StepTypeEnum.SpreadUpperRight:	// クリームを塗る(上右側)
					case StepTypeEnum.SpreadSideLeft:	// クリームを塗る(側左側)
					case StepTypeEnum.SpreadSideRight : // クリームを塗る(側右側)
					case StepTypeEnum.EndSpreadCream:	// クリーム塗り終わり
						this.step = step;
						break;
					default:
						throw new StepTypeUnmatchException();
				}
				// Only the two upper spreads get a before image; side and end spreads leave
				// beforeImageAtlas and beforeImageName null.
				if( step == StepTypeEnum.SpreadUpperLeft ) {
					beforeImageAtlas = "Pavilion01/Processing/Clay/Parts01";
					beforeImageName = "clay3_0";
				}
				else if( step == StepTypeEnum.SpreadUpperRight ) {
					beforeImageAtlas = "Pavilion01/Processing/Clay/Parts01";
					beforeImageName = "clay3_1";
				}
				// Example: baseName Heart gives Pavilion01/Processing/HeartCream/Parts01, one of
				// the sheets the Special cake collects in startUpAtlas.
				afterImageAtlas = "Pavilion01/Processing/" + baseName + "Cream/Parts01";
				// The enum offset chooses the sprite: SpreadUpperLeft gives cakebody_0,
				// SpreadSideLeft cakebody_2, EndSpreadCream cakebody_4.
				afterImageName = "cakebody_" + (int)(step-StepTypeEnum.SpreadUpperLeft);
			}
			public SpreadStep( StepTypeEnum step, string baseName, int index )
			{
				// Uses one number for both the cream sheet and the clay sprites; Cake12 passes 5,
				// so both are 5.
				Init( step, baseName, index, index );
			}
			public SpreadStep( StepTypeEnum step, string baseName, int creamIndex, int clayIndex )
			{
				Init( step, baseName, creamIndex, clayIndex );
			}
			/// <summary>
			/// Lets the cream sheet number and the clay number differ, e.g. Cake08's cream 1 with
			/// clay 3.
			/// </summary>
			protected void Init( StepTypeEnum step, string baseName, int creamIndex, int clayIndex )
			{
				switch( step ) {
					case StepTypeEnum.SpreadUpperLeft:	// クリームを塗る(上左側)
					case StepTypeEnum.SpreadUpperRight:	// クリームを塗る(上右側)
					case StepTypeEnum.SpreadSideLeft:	// クリームを塗る(側左側)
					case StepTypeEnum.SpreadSideRight : // クリームを塗る(側右側)
					case StepTypeEnum.EndSpreadCream:	// クリーム塗り終わり
						this.step = step;
						break;
					default:
						throw new StepTypeUnmatchException();
				}
				if( step == StepTypeEnum.SpreadUpperLeft ) {
					beforeImageAtlas = "Pavilion01/Processing/Clay/Parts01";
					// The clay sprite name comes from the pattern clay{0}_0 filled with clayIndex;
					// the right side uses clay{0}_1.
					beforeImageName = ZennoVik.StringExtension.Sprintf("clay{0}_0", clayIndex);
				}
				else if( step == StepTypeEnum.SpreadUpperRight ) {
					beforeImageAtlas = "Pavilion01/Processing/Clay/Parts01";
					beforeImageName = ZennoVik.StringExtension.Sprintf("clay{0}_1", clayIndex);
				}
				// The number goes between Cream and /Parts01: Circle with 1 gives
				// Pavilion01/Processing/CircleCream1/Parts01, which Cake08 adds to startUpAtlas,
				// and 3 gives CircleCream3, added by Cake09 and Cake14.
				afterImageAtlas = "Pavilion01/Processing/" + baseName + "Cream" + creamIndex + "/Parts01";
				afterImageName = "cakebody_" + (int)(step-StepTypeEnum.SpreadUpperLeft);
			}
		}
		/// <summary>
		/// A spread with no clay before image at all, even for the upper spreads. The after image
		/// comes either from a numbered cream sheet or from a sheet and sprite given directly.
		/// </summary>
		public class SpreadStepWithChangeImage : SpreadStep
		{
			public SpreadStepWithChangeImage( StepTypeEnum step, string baseName, int index )
			{
				switch( step ) {
					case StepTypeEnum.SpreadUpperLeft:		// クリームを塗る(上左側)
					case StepTypeEnum.SpreadUpperRight:		// クリームを塗る(上右側)
					case StepTypeEnum.SpreadSideLeft:		// クリームを塗る(側左側)
					case StepTypeEnum.SpreadSideRight : 	// クリームを塗る(側右側)
					case StepTypeEnum.EndSpreadCream:		// クリーム塗り終わり
						this.step = step;
						break;
					default:
						throw new StepTypeUnmatchException();
				}
				// Unlike SpreadStep.Init, this path adds no /Parts01 suffix: Circle with 5 gives
				// Pavilion01/Processing/CircleCream5.
				afterImageAtlas = "Pavilion01/Processing/" + baseName + "Cream" + index;
				afterImageName = "cakebody_" + (int)(step-StepTypeEnum.SpreadUpperLeft);
			}
			public SpreadStepWithChangeImage( StepTypeEnum step, string atlasBaseName, string imageName )
			{
				switch( step ) {
					case StepTypeEnum.SpreadUpperLeft:		// クリームを塗る(上左側)
					case StepTypeEnum.SpreadUpperRight:		// クリームを塗る(上右側)
					case StepTypeEnum.SpreadSideLeft:		// クリームを塗る(側左側)
					case StepTypeEnum.SpreadSideRight : 	// クリームを塗る(側右側)
					case StepTypeEnum.EndSpreadCream:		// クリーム塗り終わり
						this.step = step;
						break;
					default:
						throw new StepTypeUnmatchException();
				}
				// Cake11, Cake16, Cake18 and Cake19 use this form and name one sprite per spread,
				// e.g. Cake16/Parts01 with cakebody_2 for the left side.
				afterImageAtlas = "Pavilion01/Processing/" + atlasBaseName;
				afterImageName = imageName;
			}
		}
		/// <summary>
		/// Keeps the clay before images for the upper spreads but takes the after sheet and sprite
		/// as given. This lets Cake21 use one sprite for both upper spreads and leave out the side
		/// spreads.
		/// </summary>
		public class SpreadStepShorter : SpreadStep
		{
			public SpreadStepShorter()
			{
			}
			public SpreadStepShorter( StepTypeEnum step, string spriteSheetName, string imageName, int clayIndex )
			{
				switch( step ) {
					case StepTypeEnum.SpreadUpperLeft:		// クリームを塗る(上左側)
					case StepTypeEnum.SpreadUpperRight:		// クリームを塗る(上右側)
					case StepTypeEnum.SpreadSideLeft:		// クリームを塗る(側左側)
					case StepTypeEnum.SpreadSideRight : 	// クリームを塗る(側右側)
					case StepTypeEnum.EndSpreadCream:		// クリーム塗り終わり
						this.step = step;
						break;
					default:
						throw new StepTypeUnmatchException();
				}
				if( step == StepTypeEnum.SpreadUpperLeft ) {
					beforeImageAtlas = "Pavilion01/Processing/Clay/Parts01";
					beforeImageName = ZennoVik.StringExtension.Sprintf("clay{0}_0", clayIndex);
				}
				else if( step == StepTypeEnum.SpreadUpperRight ) {
					beforeImageAtlas = "Pavilion01/Processing/Clay/Parts01";
					beforeImageName = ZennoVik.StringExtension.Sprintf("clay{0}_1", clayIndex);
				}
				// Only the prefix is added; the caller supplies the rest of the sheet path,
				// including any /Parts suffix.
				afterImageAtlas = "Pavilion01/Processing/" + spriteSheetName;
				afterImageName = imageName;
			}
		}
		/// <summary>
		/// Swaps an image on the sponge, the upper image or the plate. fadeInIndex and fadeOutIndex
		/// default to 0 and 1. Only the longer overloads change them, and they do so before Init,
		/// which leaves them alone.
		/// </summary>
		public class ChangeStep : Step
		{
			public int fadeInIndex = 0;
			public int fadeOutIndex = 1;
			public ChangeStep( StepTypeEnum step, string voiceName, string spriteSheetName, string imageName )
			{
				Init( step, voiceName, spriteSheetName, imageName );
			}
			public ChangeStep( StepTypeEnum step, string voiceName, string spriteSheetName, string imageName, int fadeInIndex, int fadeOutIndex )
			{
				this.fadeInIndex = fadeInIndex;
				this.fadeOutIndex = fadeOutIndex;
				Init( step, voiceName, spriteSheetName, imageName );
			}
			public ChangeStep( StepTypeEnum step, string voiceName, string spriteSheetName, string imageName, int fadeInIndex, int fadeOutIndex, Vector2 adjustPosition )
			{
				this.fadeInIndex = fadeInIndex;
				this.fadeOutIndex = fadeOutIndex;
				this.adjustPosition = adjustPosition;
				Init( step, voiceName, spriteSheetName, imageName );
			}
			private void Init( StepTypeEnum step, string voiceName, string spriteSheetName, string imageName )
			{
				switch( step ) {
					case StepTypeEnum.ChangeSpongeImage:			// スポンジ画像を変更
					case StepTypeEnum.ChangeSpongeImageWithFadeout:	// スポンジ画像を変更しつつフェードアウト
					case StepTypeEnum.ShowUpperImage:				// 上の画像を表示
					case StepTypeEnum.ChangePlateImg:				// Plateの絵を変更
						this.step = step;
						break;
					default:
						throw new StepTypeUnmatchException();
				}
				this.voiceName = voiceName;
				// ChangePlateImg takes the sheet as a full path: Cake16 passes
				// Pavilion01/Common/Parts01, the same path it adds to startUpAtlas. Every other
				// change type gets the Pavilion01/Processing/ prefix.
				if( step== StepTypeEnum.ChangePlateImg ) {
					afterImageAtlas = spriteSheetName;
				}
				else {
					afterImageAtlas = "Pavilion01/Processing/" + spriteSheetName;
				}
				afterImageName = imageName;
			}
		}
		/// <summary>
		/// Marks the end of a phase or of the whole process, with the complete sound.
		/// </summary>
		public class CompleteStep : Step
		{
			/// <summary>
			/// Sets AllCompleted, and both the sound and the voice name are complete.
			/// </summary>
			public CompleteStep()
			{
				step = StepTypeEnum.AllCompleted;
				seName = "complete";
				voiceName = "complete";
			}
			public CompleteStep( StepTypeEnum step )
			{
				// Only the two completer types pass; any other value throws before any field is
				// set.
				if( step!=StepTypeEnum.AllCompleted && step!=StepTypeEnum.CreamCompleted ) {
					throw new StepTypeUnmatchException();
				}
				this.step = step;
				seName = "complete";
				voiceName = "complete";
			}
			/// <summary>
			/// Always AllCompleted with the complete sound. The voice is whatever is passed: Cake16
			/// uses start_spread_round_1, Cake21 and Cake22 use cheer_put_01, and Cake19 passes
			/// null.
			/// </summary>
			public CompleteStep( string voiceName )
			{
				this.step = StepTypeEnum.AllCompleted;
				this.seName = "complete";
				this.voiceName = voiceName;
			}
		}
		/// <summary>
		/// Screen and sponge display actions: blackout, clearing toppings, fades and moving a
		/// sponge to a given position.
		/// </summary>
		public class ViewStep : Step
		{
			/// <summary>
			/// -1 when the one-argument overload is used. Otherwise it carries a number within the
			/// cake's spongeDataList range, e.g. 0 to 6 for Cake21.
			/// </summary>
			public int index;
			/// <summary>
			/// Set only by the three-argument overload, which Initialize uses with
			/// MoveSpongePosition; it stays zero otherwise.
			/// </summary>
			public Vector2 position;
			public ViewStep( StepTypeEnum step )
			{
				Init( step, -1 );
			}
			public ViewStep( StepTypeEnum step, int index )
			{
				Init( step, index );
			}
			public ViewStep( StepTypeEnum step, int index, Vector2 position )
			{
				this.position = position;
				Init( step, index );
			}
			/// <summary>
			/// index is assigned after the type check, so a rejected type throws first.
			/// </summary>
			private void Init( StepTypeEnum step, int index )
			{
				switch( step ) {
					case StepTypeEnum.BlackOutOn:		// 画面を暗転させる
					case StepTypeEnum.BlackOutOff:		// 暗転を解除する
					case StepTypeEnum.ClearAllTopping:	// 全トッピングを破棄
					case StepTypeEnum.SpongeFadeIn:		// スポンジをフェードイン
					case StepTypeEnum.SpongeFadeOut:	// スポンジをフェードアウト
					case StepTypeEnum.RoundCreamFadeOut: // 丸クリームをフェードアウト
					case StepTypeEnum.CreamRoundFadeOut: // クリーム状丸クリームをフェードアウト
					case StepTypeEnum.MoveSpongePosition:	// スポンジの座標を指定した座標に移動させる
						this.step = step;
						break;
					default:
						throw new StepTypeUnmatchException();
				}
				this.index = index;
			}
		}

		/// <summary>
		/// The ordered step list. After Initialize, entry 0 is the Invalid placeholder and the
		/// cake's first real step is at index 1.
		/// </summary>
		public List<Step> stepList = new List<Step>();
		/// <summary>
		/// The Special cake stores null at position 0, so code that reads this list must allow null
		/// entries.
		/// </summary>
		public List<SpongeData> spongeDataList = new List<SpongeData>();
		/// <summary>
		/// Full sheet paths gathered for the chosen cake. Initialize starts it with
		/// Pavilion01/Common/Parts02 and then adds the cake's own sheets.
		/// </summary>
		public List<string> startUpAtlas = new List<string>();
		/// <summary>
		/// Initialize resets this to 0; the cakes that set it use values from 20 to 90.
		/// </summary>
		public float dropSpongeOffsetY = 0.0f;
		/// <summary>
		/// Cake values range from -160 for Cake16 to 130 for Cake11 and Cake18.
		/// </summary>
		public float spongePositionAdjust = 0.0f;
		/// <summary>
		/// Assigned only in the Special case and not cleared by Initialize, so after a switch to
		/// another cake it still refers to the previous object.
		/// </summary>
		public CakeTypeSpecial cakeTypeSpecial;

		/// <summary>
		/// Support for the Special cake: a fixed column of seven cream buttons, a lookup from a
		/// Deco's tagId to its button data, and the steps generated once a cream is picked.
		/// </summary>
		public class CakeTypeSpecial
		{
			public const int DECOBASE_SIZE_Y = 1536;
			public const int ADJUST_MARGIN = 0;
			/// <summary>
			/// Button width and height, used to lay out decoCreamArray.
			/// </summary>
			public const int DECOCREAM_SIZE_X = 230;
			public const int DECOCREAM_SIZE_Y = 311;

			/// <summary>
			/// GetDecoDataFromSprite searches this list. decoCreamArray returns new objects without
			/// adding them here, so entries must be added to this list before a lookup can find
			/// them.
			/// </summary>
			public List<DecoData> decoItemList = new List<DecoData>();
			/// <summary>
			/// Scans in order and returns the first entry whose Index equals the sprite's tagId. It
			/// returns null when none matches, including on an empty list; with duplicate Index
			/// values the earlier entry wins.
			/// </summary>
			public DecoData GetDecoDataFromSprite( Deco s ) 
			{
				foreach( DecoData deco in decoItemList ) {
					if( deco.Index == s.tagId ) {
						return deco;
					}
				}
				return null;
			}
			/// <summary>
			/// Stores the chosen colour on the Cake singleton, then appends four spreads, an end
			/// spread and a CompleteStep to Processing's stepList, all named from the cream's
			/// BaseName. A second call appends another six steps. A null argument or a null
			/// CreamData throws NullReferenceException on the first line, before anything is
			/// appended.
			/// </summary>
			public void CreamSelected( DecoData selectedDecoData )
			{
				Cake.instance.creamColor = selectedDecoData.CreamData.creamColor;
				// The two-argument SpreadStep gives the upper spreads the clay3 images; Heart, the
				// BaseName of every decoCreamArray entry, leads to HeartCream/Parts01.
				Models.Pavilion01.Processing.instance.stepList.Add(
					new SpreadStep(
						StepTypeEnum.SpreadUpperLeft,
						selectedDecoData.CreamData.BaseName
					)
				);
				Models.Pavilion01.Processing.instance.stepList.Add(
					new SpreadStep(
						StepTypeEnum.SpreadUpperRight,
						selectedDecoData.CreamData.BaseName
					)
				);
				Models.Pavilion01.Processing.instance.stepList.Add(
					new SpreadStep(
						StepTypeEnum.SpreadSideLeft,
						selectedDecoData.CreamData.BaseName
					)
				);
				Models.Pavilion01.Processing.instance.stepList.Add(
					new SpreadStep(
						StepTypeEnum.SpreadSideRight,
						selectedDecoData.CreamData.BaseName
					)
				);
				Models.Pavilion01.Processing.instance.stepList.Add(
					new SpreadStep(
						StepTypeEnum.EndSpreadCream,
						selectedDecoData.CreamData.BaseName
					)
				);
				// AllCompleted with the complete sound and voice closes the generated sequence.
				Models.Pavilion01.Processing.instance.stepList.Add( new CompleteStep() );
			}

			/// <summary>
			/// Builds a new seven-entry array on every read, so changes to a returned DecoData,
			/// such as setting deco, are not kept for the next read.
			/// </summary>
			public DecoData[] decoCreamArray {
				get {
					// X alternates between -115 and 115 (230/2 in integer arithmetic), and Y falls
					// by half a button height, 155.5, per entry: 457, 301.5, 146, -9.5, -165,
					// -320.5, -476. That forms a zigzag column. Index runs from 0 to 6, so
					// SpriteName gives btn_cream0 to btn_cream6.
					DecoData[] deco ={
						new DecoData( new Vector2( -(DECOCREAM_SIZE_X/2), 146+DECOCREAM_SIZE_Y ), "Cream", 0, new CreamData( "Heart", CreamColor.Orange ) ),
						new DecoData( new Vector2( (DECOCREAM_SIZE_X/2), 146+DECOCREAM_SIZE_Y/2f ), "Cream", 1, new CreamData( "Heart", CreamColor.Green ) ),
						new DecoData( new Vector2( -(DECOCREAM_SIZE_X/2), 146 ), "Cream", 2, new CreamData( "Heart", CreamColor.Yellow ) ),
						new DecoData( new Vector2( (DECOCREAM_SIZE_X/2), 146-DECOCREAM_SIZE_Y/2f ), "Cream", 3, new CreamData( "Heart", CreamColor.White ) ),
						new DecoData( new Vector2( -(DECOCREAM_SIZE_X/2), 146-DECOCREAM_SIZE_Y ), "Cream", 4, new CreamData( "Heart", CreamColor.Brown ) ),
						new DecoData( new Vector2( (DECOCREAM_SIZE_X/2), 146-DECOCREAM_SIZE_Y*1.5f ), "Cream", 5, new CreamData( "Heart", CreamColor.Pink ) ),
						new DecoData( new Vector2( -(DECOCREAM_SIZE_X/2), 146-DECOCREAM_SIZE_Y*2 ), "Cream", 6, new CreamData( "Heart", CreamColor.Purple ) ),
					};
					return deco;
				}
			}
		}
		/// <summary>
		/// The cream choice behind one button: a base name that selects the spread sheets and a
		/// colour that CreamSelected copies to Cake.
		/// </summary>
		public class CreamData
		{
			public CreamData( string baseName, CreamColor creamColor ) {
				BaseName = baseName;
				this.creamColor = creamColor;
			}
			public CreamColor creamColor { get; set; }
			public string BaseName { get; set; }
		}

		/// <summary>
		/// Data for one cream button: position, index, base name and cream choice, plus a Deco
		/// reference that the constructor leaves unset.
		/// </summary>
		public class DecoData
		{
			public DecoData( Vector2 position, string baseName, int index, CreamData creamData ) {
				Position = position;
				Index = index;
				BaseName = baseName;
				CreamData = creamData;
			}
			public Deco deco { get; set;}
			public Vector2 Position { get; set; }
			/// <summary>
			/// Lower-cases the base name and appends the index: Cream with index 4 gives
			/// btn_cream4. A null BaseName throws here.
			/// </summary>
			public string SpriteName { get { return "btn_" + BaseName.ToLower() + Index; } }
			/// <summary>
			/// The same button sheet for every entry, whatever BaseName is.
			/// </summary>
			public string spriteSheetName { get { return "Pavilion01/Processing/BtnCream/Parts01"; } }
			public int Index { get; set; }
			public string BaseName { get; set; }
			public CreamData CreamData { get; set; }
		}

		/// <summary>
		/// Rebuilds all per-cake state for Cake.instance.cakeType. Steps are appended in the order
		/// they sit in stepList. A cake type with no case leaves only the placeholder step and the
		/// common sheet, with empty sponge data.
		/// </summary>
		public void Initialize()
		{
			// The lists are cleared and dropSpongeOffsetY is reset to zero, but spongePositionAdjust
			// is not reset. A cake case that does not assign it keeps the value from the previous call.
			dropSpongeOffsetY = 0.0f;
			// Clearing before the add keeps the common sheet from piling up over repeated calls.
			startUpAtlas.Clear();
			startUpAtlas.Add( "Pavilion01/Common/Parts02" );

			// Both lists are emptied before the placeholder is added, so the placeholder always
			// lands at index 0.
			stepList.Clear();
			spongeDataList.Clear();

			#region 共通先頭ステップ
			// とりあえずの先頭ダミー
			stepList.Add( new Step(StepTypeEnum.Invalid) );
			#endregion

			// Each case adds its sheets, offsets, sponges and steps. Cake11 and Cake11_2 share one
			// case, and so do Cake23, Cake24 and Cake25.
			switch( Cake.instance.cakeType ) {
				#region Sample Cake
				case CakeType.Special:
					// Also assigns cakeTypeSpecial, which no other case does.
					spongePositionAdjust = 80;
					startUpAtlas.Add( "Pavilion01/Processing/Sponge/Parts04" );
					startUpAtlas.Add( "Pavilion01/Processing/HeartCream/Parts01" );
					startUpAtlas.Add( "Pavilion01/Processing/Clay/Parts01" );
					cakeTypeSpecial = new CakeTypeSpecial();

					// Position 0 is left null, so the one real sponge sits at position 1.
					spongeDataList.Add( null );
					spongeDataList.Add( new SpongeData( "Sponge/Parts04", "sponge00" ) );

					// The list ends at cream selection; CreamSelected appends the spreading and
					// completion steps once a cream is chosen.
					stepList.Add( new Step(StepTypeEnum.SelectCream) );
					
					break;
				#endregion
				#region 0008
				// Circle cut, lift, three toppings (lower cream, fruit, upper cream) nudged
				// vertically by -20, -10 and 20, drop, then five spreads with cream sheet 1 and
				// clay 3. Their sheets, CircleCream1/Parts01 and Clay/Parts01, are among the paths
				// collected here.
				case CakeType.Cake08:
					startUpAtlas.Add( "Pavilion01/Processing/Sponge/Parts02" );
					startUpAtlas.Add( "Pavilion01/Processing/SpreadCream/Parts02" );
					startUpAtlas.Add( "Pavilion01/Processing/SpreadFruit/Parts03" );
					startUpAtlas.Add( "Pavilion01/Processing/Clay/Parts01" );
					startUpAtlas.Add( "Pavilion01/Processing/CircleCream1/Parts01" );
					dropSpongeOffsetY = 25f;
					spongePositionAdjust = 110f;

					spongeDataList.Add( new SpongeData( "Sponge/Parts02", "sponge00" ) );
					spongeDataList.Add( new SpongeData( "Sponge/Parts02", "sponge01" ) );
					
					stepList.Add( new CutStep( StepTypeEnum.CutCircle ) );
					stepList.Add( new MoveStep( StepTypeEnum.UpperCakeUp ) );
					// Example: the before image is Pavilion01/Processing/BtnCream/Parts01 with
					// btn_cream3, and the after image is Pavilion01/Processing/SpreadCream/Parts02
					// with spread00.
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_lower_cream", "BtnCream/Parts01", "btn_cream3", "SpreadCream/Parts02", "spread00", new Vector2( 0, -20 ) ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Fruit, "spread_fruits", "SpreadFruit/Parts03", "icon00", "SpreadFruit/Parts03", "spread01", new Vector2( 0, -10 ) ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_upper_cream", "BtnCream/Parts01", "btn_cream3", "SpreadCream/Parts02", "spread01", new Vector2( 0, 	20 ) ) );
					stepList.Add( new MoveStep( StepTypeEnum.DropUpperCake ) );
					// The upper spreads pass cream 1 and clay 3. Side and end spreads have no clay
					// image, so the three-argument form with the cream number is enough for them.
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperLeft, "Circle", 1, 3 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperRight, "Circle", 1, 3 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideLeft, "Circle", 1 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideRight, "Circle", 1 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.EndSpreadCream, "Circle", 1 ) );
					stepList.Add( new CompleteStep() );

					break;
				#endregion
				#region 0009
				// Same shape as Cake08, but with a nuts topping, cream sheet 3 and clay 4.
				case CakeType.Cake09:
					startUpAtlas.Add( "Pavilion01/Processing/Sponge/Parts02" );
					startUpAtlas.Add( "Pavilion01/Processing/SpreadFruit/Parts02" );
					startUpAtlas.Add( "Pavilion01/Processing/SpreadCream/Parts03" );
					startUpAtlas.Add( "Pavilion01/Processing/Clay/Parts01" );
					startUpAtlas.Add( "Pavilion01/Processing/CircleCream3/Parts01" );
					dropSpongeOffsetY = 30f;
					spongePositionAdjust = 110f;

					spongeDataList.Add( new SpongeData( "Sponge/Parts02", "sponge00" ) );
					spongeDataList.Add( new SpongeData( "Sponge/Parts02", "sponge01" ) );
					
					stepList.Add( new CutStep( StepTypeEnum.CutCircle ) );
					// Added as a plain Step, so it skips MoveStep's check and carries no fadeinout
					// sound name, unlike Cake08's lift.
					stepList.Add( new Step( StepTypeEnum.UpperCakeUp ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_lower_cream", "BtnCream/Parts01", "btn_cream4", "SpreadCream/Parts04", "spread00", new Vector2( 0, -20 ) ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Fruit, "spread_nuts", "SpreadFruit/Parts02", "icon00", "SpreadFruit/Parts02", "spread01", new Vector2( 0, -10 ) ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_upper_cream", "BtnCream/Parts01", "btn_cream4", "SpreadCream/Parts04", "spread01", new Vector2( 0, 	20 ) ) );
					stepList.Add( new MoveStep( StepTypeEnum.DropUpperCake ) );
					// afterImageAtlas becomes Pavilion01/Processing/CircleCream3/Parts01, and the
					// clay pattern is filled with 4.
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperLeft, "Circle", 3, 4 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperRight, "Circle", 3, 4 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideLeft, "Circle", 3 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideRight, "Circle", 3 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.EndSpreadCream, "Circle", 3 ) );
					stepList.Add( new CompleteStep() );

					break;
				#endregion
				#region 0010
				// Straight cut with one lower cream layer. The upper cream is placed after the
				// drop, with a 105 upward nudge, and there are no spread steps.
				case CakeType.Cake10:
					startUpAtlas.Add( "Pavilion01/Processing/Cake10/Parts01" );
					spongePositionAdjust = 50f;

					spongeDataList.Add( new SpongeData( "Cake10/Parts01", "sponge00" ) );
					spongeDataList.Add( new SpongeData( "Cake10/Parts01", "sponge01" ) );
					
					stepList.Add( new CutStep( StepTypeEnum.CutStraight ) );
					stepList.Add( new MoveStep( StepTypeEnum.UpperCakeUp ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_lower_cream", "BtnCream/Parts01", "btn_cream3", "Cake10/Parts01", "spread00", new Vector2( 0, -50 ) ) );
					stepList.Add( new MoveStep( StepTypeEnum.DropUpperCake ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_upper_cream2", "BtnCream/Parts01", "btn_cream3", "Cake10/Parts01", "spread01", new Vector2( 0, 	105 ) ) );
					stepList.Add( new CompleteStep() );

					break;
				#endregion
				#region 0011 / 0011_2
				// Three sponges and two circle cuts. The bowl image then changes layer by layer:
				// each topping's after image is the next img_cake11_bowl sprite.
				case CakeType.Cake11:
				case CakeType.Cake11_2:
					startUpAtlas.Add( "Pavilion01/Processing/Sponge/Parts03" );
					startUpAtlas.Add( "Pavilion01/Processing/Cake11/Parts01" );
					startUpAtlas.Add( "Pavilion01/Processing/Cake11/Parts02" );
					startUpAtlas.Add( "Pavilion01/Processing/Cake11/Parts03" );
					spongePositionAdjust = 130f;

					spongeDataList.Add( new SpongeData( "Sponge/Parts03", "sponge00" ) );
					spongeDataList.Add( new SpongeData( "Sponge/Parts03", "sponge01" ) );
					spongeDataList.Add( new SpongeData( "Sponge/Parts03", "sponge02" ) );
					
					stepList.Add( new CutStep( StepTypeEnum.CutCircle ) );
					stepList.Add( new MoveStep( StepTypeEnum.UpperCakeUp ) );
					stepList.Add( new CutStep( StepTypeEnum.CutCircle, "cut_again" ) );
					stepList.Add( new MoveStep( StepTypeEnum.UpperCakeUp ) );
					// Uses the default fade indices 0 and 1; the voice is show_bowl.
					stepList.Add( new ChangeStep( StepTypeEnum.ChangeSpongeImageWithFadeout, "show_bowl", "Cake11/Parts02", "img_cake11_bowl_1" ) );
					// DropToppingWithChangeImage and ToppingWithChangeImage alternate, and entries
					// with a null voice add layers without a voice of their own.
					stepList.Add( new ToppingStepWithChangeImage( StepTypeEnum.DropToppingWithChangeImage, "spread_lower_cream", "Cake11/Parts02", "img_cake11_1", "Cake11/Parts02", "img_cake11_bowl_2" ) );
					stepList.Add( new ToppingStepWithChangeImage( StepTypeEnum.ToppingWithChangeImage, null, "BtnCream/Parts01", "btn_cream4", "Cake11/Parts02", "img_cake11_bowl_3" ) );
					stepList.Add( new ToppingStepWithChangeImage( StepTypeEnum.ToppingWithChangeImage, null, "BtnCream/Parts01", "btn_cream4", "Cake11/Parts02", "img_cake11_bowl_4" ) );
					stepList.Add( new ToppingStepWithChangeImage( StepTypeEnum.DropToppingWithChangeImage, null, "Cake11/Parts02", "img_cake11_2", "Cake11/Parts03", "img_cake11_bowl_5" ) );
					stepList.Add( new ToppingStepWithChangeImage( StepTypeEnum.ToppingWithChangeImage, "spread_upper_cream", "BtnCream/Parts01", "btn_cream3c", "Cake11/Parts03", "img_cake11_bowl_6" ) );
					stepList.Add( new ToppingStepWithChangeImage( StepTypeEnum.DropToppingWithChangeImage, null, "Cake11/Parts02", "img_cake11_2", "Cake11/Parts03", "img_cake11_bowl_7" ) );
					// Indices 0 and 1 are within the three sponge entries; both move to (0,-200)
					// before the rotate.
					stepList.Add( new ViewStep( StepTypeEnum.MoveSpongePosition, 0, new Vector2( 0, -200 ) ) );
					stepList.Add( new ViewStep( StepTypeEnum.MoveSpongePosition, 1, new Vector2( 0, -200 ) ) );
					// The rotate uses the four-argument MoveStep, so its image sheet becomes
					// Pavilion01/Processing/Cake11/Parts03.
					stepList.Add( new MoveStep( StepTypeEnum.Rotate, "rotate", "Cake11/Parts03", "img_cake11_bowl_8" ) );
					stepList.Add( new ChangeStep( StepTypeEnum.ShowUpperImage, null, "Cake11/Parts03", "img_cake11_bowl_9" ) );
					stepList.Add( new ChangeStep( StepTypeEnum.ChangeSpongeImage, null, "Cake11/Parts03", "img_cake11_bowl_10" ) );

					stepList.Add( new ViewStep( StepTypeEnum.MoveSpongePosition, 1, new Vector2( 0, -5175 ) ) );
					// Fade indices 1 and 1 instead of the default 0 and 1.
					stepList.Add( new ChangeStep( StepTypeEnum.ChangeSpongeImage, null, "Cake11/Parts01", "cake11_cakebody_0", 1, 1 ) );
					stepList.Add( new MoveStep( StepTypeEnum.DoUpperCakeUp, "up_bowl" ) );
					stepList.Add( new ViewStep( StepTypeEnum.MoveSpongePosition, 1, new Vector2( 0, -175 ) ) );
					stepList.Add( new ChangeStep( StepTypeEnum.ChangeSpongeImage, null, "Cake11/Parts01", "cake11_cakebody_0" ) );
					// Each spread names its sprite directly, from cake11_cakebody_0 to
					// cake11_cakebody_4.
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.SpreadUpperLeft, "Cake11/Parts01", "cake11_cakebody_0" ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.SpreadUpperRight, "Cake11/Parts01", "cake11_cakebody_1" ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.SpreadSideLeft, "Cake11/Parts01", "cake11_cakebody_2" ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.SpreadSideRight, "Cake11/Parts01", "cake11_cakebody_3" ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.EndSpreadCream, "Cake11/Parts01", "cake11_cakebody_4" ) );
					stepList.Add( new CompleteStep() );

					break;
				#endregion
				#region 0012
				// Circle cut, one cream topping with no position nudge, drop, and spreads with the
				// number 5 for both cream and clay.
				case CakeType.Cake12:
					startUpAtlas.Add( "Pavilion01/Processing/Sponge/Parts02" );
					startUpAtlas.Add( "Pavilion01/Processing/Cake12/Parts01" );
					spongePositionAdjust = 100f;
					dropSpongeOffsetY = 30f;

					spongeDataList.Add( new SpongeData( "Sponge/Parts02", "sponge00" ) );
					spongeDataList.Add( new SpongeData( "Sponge/Parts02", "sponge01" ) );
					
					stepList.Add( new CutStep( StepTypeEnum.CutCircle ) );
					stepList.Add( new MoveStep( StepTypeEnum.UpperCakeUp ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_cream", "BtnCream/Parts01", "btn_cream5", "Cake12/Parts01", "img_round_cake12_creampink" ) );
					stepList.Add( new MoveStep( StepTypeEnum.DropUpperCake ) );
					// Gives Pavilion01/Processing/CircleCream5/Parts01 for the cream, and the clay
					// pattern is filled with 5 for the upper spreads.
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperLeft, "Circle", 5 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperRight, "Circle", 5 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideLeft, "Circle", 5 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideRight, "Circle", 5 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.EndSpreadCream, "Circle", 5 ) );
					stepList.Add( new CompleteStep() );

					break;
				#endregion
				#region 0013
				// Sponges come from Cake13/Parts01. The drop swaps in img_cake13_07, and the
				// spreads reuse cream 1 and clay 3 as Cake08 does.
				case CakeType.Cake13:
					startUpAtlas.Add( "Pavilion01/Processing/Cake13/Parts01" );
					startUpAtlas.Add( "Pavilion01/Processing/CircleCream1/Parts01" );
					startUpAtlas.Add( "Pavilion01/Processing/SpreadFruit/Parts01" );
					spongePositionAdjust = 110f;
					dropSpongeOffsetY = 70f;

					spongeDataList.Add( new SpongeData( "Cake13/Parts01", "img_cake13_03-2" ) );
					spongeDataList.Add( new SpongeData( "Cake13/Parts01", "img_cake13_03-1" ) );
					
					stepList.Add( new CutStep( StepTypeEnum.CutCircle ) );
					stepList.Add( new MoveStep( StepTypeEnum.UpperCakeUp ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_lower_cream", "BtnCream/Parts01", "btn_cream7", "Cake13/Parts01", "img_cake13_04-1" , new Vector2(0,-20) ) );
					// The fruit layer has a zero nudge, between the lower cream's -20 and the
					// upper cream's 10.
					stepList.Add( new ToppingStep( StepTypeEnum.Fruit, "spread_fruits", "SpreadFruit/Parts01", "icon00", "Cake13/Parts01", "img_cake13_05", new Vector2( 0, 0 ) ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_upper_soycream", "BtnCream/Parts01", "btn_cream7", "Cake13/Parts01", "img_cake13_06" , new Vector2(0,10) ) );
					// No voice here; the four-argument MoveStep prefixes the sheet and sets the
					// fadeinout sound.
					stepList.Add( new MoveStep( StepTypeEnum.DropUpperCakeWithChangeImage, null, "Cake13/Parts01", "img_cake13_07" ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperLeft, "Circle", 1, 3 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperRight, "Circle", 1, 3 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideLeft, "Circle", 1 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideRight, "Circle", 1 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.EndSpreadCream, "Circle", 1 ) );
					stepList.Add( new CompleteStep() );

					break;
				#endregion
				#region 0014
				// Jam, then soy cream, then a drop with an image change; the spreads use cream 3
				// and clay 4, as Cake09 does.
				case CakeType.Cake14:
					startUpAtlas.Add( "Pavilion01/Processing/Cake14/Parts01" );
					startUpAtlas.Add( "Pavilion01/Processing/CircleCream3/Parts01" );
					spongePositionAdjust = 110f;
					dropSpongeOffsetY = 70f;

					spongeDataList.Add( new SpongeData( "Cake14/Parts01", "img_cake14_03-2" ) );
					spongeDataList.Add( new SpongeData( "Cake14/Parts01", "img_cake14_03-1" ) );
					
					stepList.Add( new CutStep( StepTypeEnum.CutCircle ) );
					stepList.Add( new MoveStep( StepTypeEnum.UpperCakeUp ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Jam, "spread_jam", "BtnCream/Parts01", "btn_jam", "Cake14/Parts01", "img_cake14_04", new Vector2( 0, -10 ) ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_soycream", "BtnCream/Parts01", "btn_cream8", "Cake14/Parts01", "img_cake14_05-1" , new Vector2(0,10) ) );
					stepList.Add( new MoveStep( StepTypeEnum.DropUpperCakeWithChangeImage, null, "Cake14/Parts01", "img_cake14_05-2" ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperLeft, "Circle", 3, 4 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperRight, "Circle", 3, 4 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideLeft, "Circle", 3 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideRight, "Circle", 3 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.EndSpreadCream, "Circle", 3 ) );
					stepList.Add( new CompleteStep() );

					break;
				#endregion
				#region 0016
				// Starts with spreading rather than a cut. Five sponge entries: four cut pieces at
				// alpha 0 and the cake body at position 4. After spreading come a caramel topping,
				// a blackout block and then three free-position cuts, each followed by a FreeMove.
				case CakeType.Cake16:
					startUpAtlas.Add( "Pavilion01/Processing/Cake16/Parts01" );
					startUpAtlas.Add( "Pavilion01/Processing/Cake16/Parts02" );
					startUpAtlas.Add( "Pavilion01/Common/Parts01" );
					// The only negative adjustment among the cakes.
					spongePositionAdjust = -160f;

					spongeDataList.Add( new SpongeData("Cake16/Parts02", "cake16_cut05", 0f ) );
					spongeDataList.Add( new SpongeData("Cake16/Parts02", "cake16_cut06", 0f ) );
					spongeDataList.Add( new SpongeData("Cake16/Parts02", "cake16_cut03", 0f ) );
					spongeDataList.Add( new SpongeData("Cake16/Parts02", "cake16_cut01", 0f ) );
					spongeDataList.Add( new SpongeData("Cake16/Parts01", "cakebody_0" ) );
					
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.SpreadUpperLeft, "Cake16/Parts01", "cakebody_0" ) );
					// Targets index 4, the cakebody_0 entry, between the first and second spreads.
					stepList.Add( new ViewStep( StepTypeEnum.SpongeFadeOut, 4 ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.SpreadUpperRight, "Cake16/Parts01", "cakebody_1" ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.SpreadSideLeft, "Cake16/Parts01", "cakebody_2" ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.SpreadSideRight, "Cake16/Parts01", "cakebody_3" ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.EndSpreadCream, "Cake16/Parts01", "cakebody_4" ) );
					// PlayVoice cannot go through ViewStep, so it is a plain Step carrying the
					// voice complete.
					stepList.Add( new Step( StepTypeEnum.PlayVoice, "complete" ) );
					// The same sheet and sprite serve as before and after images; the nudge is
					// (0,110), and 55 becomes sortingOrder.
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, null, "Cake16/Parts02", "cake16_caramel", "Cake16/Parts02", "cake16_caramel", new Vector2( 0f, 110f ), 55 ) );
					// Blackout block: the toppings are cleared, the four pieces fade in and move,
					// the body and round cream fade out, and the plate changes before the blackout
					// ends.
					stepList.Add( new ViewStep( StepTypeEnum.BlackOutOn ) );
					stepList.Add( new ViewStep( StepTypeEnum.ClearAllTopping, 0 ) );
					stepList.Add( new ViewStep( StepTypeEnum.SpongeFadeIn, 0 ) );
					stepList.Add( new ViewStep( StepTypeEnum.SpongeFadeIn, 1 ) );
					stepList.Add( new ViewStep( StepTypeEnum.SpongeFadeIn, 2 ) );
					stepList.Add( new ViewStep( StepTypeEnum.SpongeFadeIn, 3 ) );
					// Indices 0, 2 and 3 get (0,-120), and index 1 gets (0,-170).
					stepList.Add( new ViewStep( StepTypeEnum.MoveSpongePosition, 0, new Vector2( 0, -120 ) ) );
					stepList.Add( new ViewStep( StepTypeEnum.MoveSpongePosition, 1, new Vector2( 0, -170 ) ) );
					stepList.Add( new ViewStep( StepTypeEnum.MoveSpongePosition, 2, new Vector2( 0, -120 ) ) );
					stepList.Add( new ViewStep( StepTypeEnum.MoveSpongePosition, 3, new Vector2( 0, -120 ) ) );
					stepList.Add( new ViewStep( StepTypeEnum.SpongeFadeOut, 4 ) );
					stepList.Add( new ViewStep( StepTypeEnum.RoundCreamFadeOut ) );
					stepList.Add( new ChangeStep( StepTypeEnum.ChangePlateImg, null, "Pavilion01/Common/Parts01", "board" ) );
					stepList.Add( new ViewStep( StepTypeEnum.BlackOutOff ) );
					// Three cuts: vertical from (0,300) to (0,-300), horizontal from (-300,0) to
					// (300,0), then diagonal from (300,300) to (-300,-300). Only the first carries
					// a voice.
					stepList.Add( new CutStep( StepTypeEnum.CutStraightFreePosition, "guide_14", new Vector2( 0, 300 ), new Vector2( 0, -300 ) ) );
					// Each free move starts at (0,-20) and ends 1200 units away: index 3 to the
					// left, index 2 down, index 0 up.
					stepList.Add( new FreeMoveStep( StepTypeEnum.FreeMove, new Vector2(0,-20), new Vector2( -1200, -20 ), 3 ) );
					stepList.Add( new CutStep( StepTypeEnum.CutStraightFreePosition, null, new Vector2(-300,0), new Vector2( 300, 0 ) ) );
					stepList.Add( new FreeMoveStep( StepTypeEnum.FreeMove, new Vector2(0,-20), new Vector2( 0, -1200 ), 2 ) );
					stepList.Add( new CutStep( StepTypeEnum.CutStraightFreePosition, null, new Vector2(300,300), new Vector2( -300, -300 ) ) );
					stepList.Add( new FreeMoveStep( StepTypeEnum.FreeMove, new Vector2(0,-20), new Vector2( 0, 1200 ), 0 ) );
					// AllCompleted with the voice start_spread_round_1 instead of complete.
					stepList.Add( new CompleteStep("start_spread_round_1" ) );
					
					break;
				#endregion
				#region 0017
				// Same sheets, offsets and steps as Cake23 to Cake25, except the fruit topping,
				// which uses icon01 and spread02.
				case CakeType.Cake17:
					startUpAtlas.Add( "Pavilion01/Processing/Sponge/Parts02" );
					startUpAtlas.Add( "Pavilion01/Processing/Clay/Parts01" );
					startUpAtlas.Add( "Pavilion01/Processing/SpreadFruit/Parts01" );
					startUpAtlas.Add( "Pavilion01/Processing/SpreadCream/Parts02" );
					startUpAtlas.Add( "Pavilion01/Processing/CircleCream1/Parts01" );
					spongePositionAdjust = 110f;
					dropSpongeOffsetY = 25f;

					spongeDataList.Add( new SpongeData( "Sponge/Parts02", "sponge00" ) );
					spongeDataList.Add( new SpongeData( "Sponge/Parts02", "sponge01" ) );
					
					stepList.Add( new CutStep( StepTypeEnum.CutCircle ) );
					// A plain Step, as in Cake09, so it has no fadeinout sound name.
					stepList.Add( new Step( StepTypeEnum.UpperCakeUp ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_lower_cream", "BtnCream/Parts01", "btn_cream3", "SpreadCream/Parts02", "spread00", new Vector2( 0, -15 ) ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Fruit, "spread_fruits", "SpreadFruit/Parts03", "icon01", "SpreadFruit/Parts03", "spread02" ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_upper_cream", "BtnCream/Parts01", "btn_cream3", "SpreadCream/Parts02", "spread01", new Vector2( 0, 15 ) ) );
					stepList.Add( new MoveStep( StepTypeEnum.DropUpperCake ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperLeft, "Circle", 1, 3 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperRight, "Circle", 1, 3 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideLeft, "Circle", 1 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideRight, "Circle", 1 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.EndSpreadCream, "Circle", 1 ) );
					stepList.Add( new CompleteStep() );
					break;
				#endregion
				#region 0018
				// Follows Cake11's bowl sequence with Cake18 sprites. After the rotate it changes
				// the sponge image, lifts the upper cake, changes the image again and moves index
				// 1 to (0,-155), then runs five spreads that each set an image.
				case CakeType.Cake18:
					startUpAtlas.Add( "Pavilion01/Processing/Cake18/Parts01" );
					startUpAtlas.Add( "Pavilion01/Processing/Cake18/Parts02" );
					startUpAtlas.Add( "Pavilion01/Processing/Cake18/Parts03" );
					startUpAtlas.Add( "Pavilion01/Processing/Cake18/Parts04" );
					spongePositionAdjust = 130f;

					spongeDataList.Add( new SpongeData( "Cake18/Parts01", "img_cake18_03-04" ) );
					spongeDataList.Add( new SpongeData( "Cake18/Parts01", "img_cake18_03" ) );
					spongeDataList.Add( new SpongeData( "Cake18/Parts01", "img_cake18_02-1" ) );
					
					stepList.Add( new CutStep( StepTypeEnum.CutCircle ) );
					stepList.Add( new MoveStep( StepTypeEnum.UpperCakeUp ) );
					stepList.Add( new CutStep( StepTypeEnum.CutCircle, "cut_again" ) );
					stepList.Add( new MoveStep( StepTypeEnum.UpperCakeUp ) );
					stepList.Add( new ChangeStep( StepTypeEnum.ChangeSpongeImageWithFadeout, "show_bowl", "Cake18/Parts02", "img_cake18_05" ) );
					stepList.Add( new ToppingStepWithChangeImage( StepTypeEnum.DropToppingWithChangeImage, "spread_lower_cream", "Cake18/Parts01", "img_cake18_06", "Cake18/Parts02", "img_cake18_07-08" ) );
					stepList.Add( new ToppingStepWithChangeImage( StepTypeEnum.ToppingWithChangeImage, null, "BtnCream/Parts01", "btn_cream7", "Cake18/Parts02", "img_cake18_09" ) );
					stepList.Add( new ToppingStepWithChangeImage( StepTypeEnum.ToppingWithChangeImage, null, "BtnCream/Parts01", "btn_cream7", "Cake18/Parts02", "img_cake18_10" ) );
					stepList.Add( new ToppingStepWithChangeImage( StepTypeEnum.DropToppingWithChangeImage, null, "Cake18/Parts01", "img_cake18_11", "Cake18/Parts03", "img_cake18_12" ) );
					stepList.Add( new ToppingStepWithChangeImage( StepTypeEnum.ToppingWithChangeImage, "spread_upper_cream", "BtnCream/Parts01", "btn_cream7", "Cake18/Parts03", "img_cake18_13" ) );
					stepList.Add( new ToppingStepWithChangeImage( StepTypeEnum.DropToppingWithChangeImage, null, "Cake18/Parts03", "img_cake18_14", "Cake18/Parts03", "img_cake18_15" ) );
					stepList.Add( new ViewStep( StepTypeEnum.MoveSpongePosition, 0, new Vector2( 0, -200 ) ) );
					stepList.Add( new ViewStep( StepTypeEnum.MoveSpongePosition, 1, new Vector2( 0, -200 ) ) );
					stepList.Add( new MoveStep( StepTypeEnum.Rotate, "rotate", "Cake18/Parts03", "img_cake18_16" ) );
					stepList.Add( new ChangeStep( StepTypeEnum.ShowUpperImage, null, "Cake18/Parts03", "img_cake18_17-18" ) );
					stepList.Add( new ChangeStep( StepTypeEnum.ChangeSpongeImage, null, "Cake18/Parts04", "img_cake18_19" ) );
					stepList.Add( new MoveStep( StepTypeEnum.DoUpperCakeUp, "up_bowl" ) );
					stepList.Add( new ChangeStep( StepTypeEnum.ChangeSpongeImage, null, "Cake18/Parts04", "img_cake18_20" ) );
					stepList.Add( new ViewStep( StepTypeEnum.MoveSpongePosition, 1, new Vector2( 0, -155 ) ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.SpreadUpperLeft, "Cake18/Parts04", "img_cake18_20" ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.SpreadUpperRight, "Cake18/Parts04", "img_cake18_21" ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.SpreadSideLeft, "Cake18/Parts04", "img_cake18_22" ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.SpreadSideRight, "Cake18/Parts04", "img_cake18_23" ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.EndSpreadCream, "Cake18/Parts04", "img_cake18_24" ) );
					stepList.Add( new CompleteStep() );

					break;
				#endregion
				#region 0019
				// Straight cut, one topping that changes the image, drop, and five spreads naming
				// sprites directly; four of them share img_cake19_08. After those come a
				// round-cream fade, two moves, two image changes and a final lift.
				case CakeType.Cake19:
					startUpAtlas.Add( "Pavilion01/Processing/Cake19/Parts01" );
					spongePositionAdjust = 100f;
					dropSpongeOffsetY = 40f;

					spongeDataList.Add( new SpongeData( "Cake19/Parts01", "img_cake19_05" ) );
					spongeDataList.Add( new SpongeData( "Cake19/Parts01", "img_cake19_04" ) );
					
					stepList.Add( new CutStep( StepTypeEnum.CutStraight ) );
					stepList.Add( new MoveStep( StepTypeEnum.UpperCakeUp ) );
					stepList.Add( new ToppingStepWithChangeImage( StepTypeEnum.ToppingWithChangeImage, "spread_lower_cream", "BtnCream/Parts01", "btn_cream8", "Cake19/Parts01", "img_cake19_06" ) );
					stepList.Add( new MoveStep( StepTypeEnum.DropUpperCake ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.SpreadUpperLeft, "Cake19/Parts01", "img_cake19_08" ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.SpreadUpperRight, "Cake19/Parts01", "img_cake19_08" ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.SpreadSideLeft, "Cake19/Parts01", "img_cake19_08" ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.SpreadSideRight, "Cake19/Parts01", "img_cake19_08" ) );
					stepList.Add( new SpreadStepWithChangeImage( StepTypeEnum.EndSpreadCream, "Cake19/Parts01", "img_cake19_09" ) );
					stepList.Add( new ViewStep(StepTypeEnum.RoundCreamFadeOut) );
					stepList.Add( new ViewStep( StepTypeEnum.MoveSpongePosition, 0, new Vector2( 0, -200 ) ) );
					stepList.Add( new ViewStep( StepTypeEnum.MoveSpongePosition, 1, new Vector2( 0, -200 ) ) );
					// Fade indices 1,1 here and 0,0 on the next step, replacing the default 0 and
					// 1.
					stepList.Add( new ChangeStep( StepTypeEnum.ChangeSpongeImage, null, "Cake19/Parts01", "img_cake19_11-1", 1, 1 ) );
					stepList.Add( new ChangeStep( StepTypeEnum.ChangeSpongeImage, null, "Cake19/Parts01", "img_cake19_11-2", 0, 0 ) );
					// The index overload sets index to 1 instead of -1.
					stepList.Add( new MoveStep( StepTypeEnum.DoUpperCakeUp , 1));
					// AllCompleted with the complete sound but a null voice.
					stepList.Add( new CompleteStep(null) );
					break;
				#endregion

				#region 0020
				// Like Cake08's layering, but the creams and the fruit come from Cake20/Parts01,
				// and the fruit has no position nudge.
				case CakeType.Cake20:
					startUpAtlas.Add( "Pavilion01/Processing/Sponge/Parts02" );
					startUpAtlas.Add( "Pavilion01/Processing/Cake20/Parts01" );
					startUpAtlas.Add( "Pavilion01/Processing/Clay/Parts01" );
					startUpAtlas.Add( "Pavilion01/Processing/CircleCream1/Parts01" );
					spongePositionAdjust = 110f;
					dropSpongeOffsetY = 20f;

					spongeDataList.Add( new SpongeData( "Sponge/Parts02", "sponge00" ) );
					spongeDataList.Add( new SpongeData( "Sponge/Parts02", "sponge01" ) );
					
					stepList.Add( new CutStep( StepTypeEnum.CutCircle ) );
					// A plain Step, so it skips MoveStep's check and sound name.
					stepList.Add( new Step( StepTypeEnum.UpperCakeUp ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_lower_cream", "BtnCream/Parts01", "btn_cream3", "Cake20/Parts01", "img_round_cream_wh00", new Vector2( 0, -20 ) ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Fruit, "spread_fruits", "Cake20/Parts01", "img_bowl_fruit00_cake20", "Cake20/Parts01", "img_round_fruit00_cake20" ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_upper_cream", "BtnCream/Parts01", "btn_cream3", "Cake20/Parts01", "img_round_cream_wh01" , new Vector2(0, 10 ) ) );
					stepList.Add( new MoveStep( StepTypeEnum.DropUpperCake ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperLeft, "Circle", 1, 3 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperRight, "Circle", 1, 3 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideLeft, "Circle", 1 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideRight, "Circle", 1 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.EndSpreadCream, "Circle", 1 ) );
					stepList.Add( new CompleteStep() );

					break;
				#endregion
				#region 0021
				// Seven sponge entries: positions 0 and 6 come from Cake21/Parts02 at full alpha,
				// and positions 1 to 5 are cut pieces from Cake21/Parts03 at alpha 0.
				case CakeType.Cake21:
					startUpAtlas.Add( "Pavilion01/Processing/Cake21/Parts01" );
					startUpAtlas.Add( "Pavilion01/Processing/Cake21/Parts02" );
					startUpAtlas.Add( "Pavilion01/Processing/Cake21/Parts03" );
					startUpAtlas.Add( "Pavilion01/Processing/Clay/Parts01" );
					spongePositionAdjust = 90f;
					dropSpongeOffsetY = 90f;

					spongeDataList.Add( new SpongeData( "Cake21/Parts02", "img_cake21_sponge_un" ) );
					spongeDataList.Add( new SpongeData( "Cake21/Parts03", "img_cake21_cut04", 0f ) );
					spongeDataList.Add( new SpongeData( "Cake21/Parts03", "img_cake21_cut03", 0f ) );
					spongeDataList.Add( new SpongeData( "Cake21/Parts03", "img_cake21_cut01", 0f ) );
					spongeDataList.Add( new SpongeData( "Cake21/Parts03", "img_cake21_cut02", 0f ) );
					spongeDataList.Add( new SpongeData( "Cake21/Parts03", "img_cake21_cut00", 0f ) );
					spongeDataList.Add( new SpongeData( "Cake21/Parts02", "img_cake21_sponge_up" ) );
					
					stepList.Add( new CutStep( StepTypeEnum.CutCircle ) );
					stepList.Add( new Step( StepTypeEnum.UpperCakeUp ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_lower_cream", "BtnCream/Parts01", "btn_cream3", "Cake21/Parts01", "img_cake21_sandcream1", new Vector2( 0, -20 ) ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Fruit, "spread_fruits", "Cake21/Parts01", "icn_cake21_fruit", "Cake21/Parts01", "img_cake21_strauberry" , new Vector2(0, -10) ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_upper_cream", "BtnCream/Parts01", "btn_cream3", "Cake21/Parts01", "img_cake21_sandcream2" , new Vector2(0, 25 ) ) );

					// Both fade indices are 6, the last position of the seven-entry
					// spongeDataList.
					stepList.Add( new ChangeStep( StepTypeEnum.ChangeSpongeImage, null, "Cake21/Parts02", "img_cake21_sponge_pink", 6, 6 ) );
					// ここまで

					stepList.Add( new MoveStep( StepTypeEnum.DropUpperCake ) );
					// The upper spreads share img_cake21_topcream1 and use clay 3, the end spread
					// uses topcream2, and there are no side spreads.
					stepList.Add( new SpreadStepShorter( StepTypeEnum.SpreadUpperLeft, "Cake21/Parts01", "img_cake21_topcream1", 3 ) );
					stepList.Add( new SpreadStepShorter( StepTypeEnum.SpreadUpperRight, "Cake21/Parts01", "img_cake21_topcream1", 3 ) );
					stepList.Add( new SpreadStepShorter( StepTypeEnum.EndSpreadCream, "Cake21/Parts01", "img_cake21_topcream2", 3 ) );
					// Under blackout: the toppings are cleared, entries 0 and 6 fade out, entry 5
					// fades in and the round cream fades out.
					stepList.Add( new ViewStep( StepTypeEnum.BlackOutOn ) );
					stepList.Add( new ViewStep( StepTypeEnum.ClearAllTopping, 0 ) );
					stepList.Add( new ViewStep( StepTypeEnum.SpongeFadeOut, 0 ) );
					stepList.Add( new ViewStep( StepTypeEnum.SpongeFadeOut, 6 ) );
					stepList.Add( new ViewStep( StepTypeEnum.SpongeFadeIn, 5 ) );
					stepList.Add( new ViewStep( StepTypeEnum.RoundCreamFadeOut ) );
					stepList.Add( new ViewStep( StepTypeEnum.BlackOutOff ) );
					// First diagonal cut. Entry 5 is then swapped for entries 3 and 4, and index 4
					// moves from the origin to (-2000,0).
					stepList.Add( new CutStep( StepTypeEnum.CutStraightFreePosition, "guide_14", new Vector2(-300,300), new Vector2( 300, -300 ) ) );
					stepList.Add( new ViewStep( StepTypeEnum.SpongeFadeOut, 5 ) );
					stepList.Add( new ViewStep( StepTypeEnum.SpongeFadeIn, 3 ) );
					stepList.Add( new ViewStep( StepTypeEnum.SpongeFadeIn, 4 ) );
					stepList.Add( new FreeMoveStep( StepTypeEnum.FreeMove, Vector2.zero, new Vector2( -2000, 0 ), 4 ) );
					// The opposite diagonal. Entries 3 and 4 are swapped for 1 and 2, and index 2
					// moves to (2000,0).
					stepList.Add( new CutStep( StepTypeEnum.CutStraightFreePosition, "guide_14", new Vector2(300,300), new Vector2( -300, -300 ) ) );
					stepList.Add( new ViewStep( StepTypeEnum.SpongeFadeOut, 3 ) );
					stepList.Add( new ViewStep( StepTypeEnum.SpongeFadeOut, 4 ) );
					stepList.Add( new ViewStep( StepTypeEnum.SpongeFadeIn, 1 ) );
					stepList.Add( new ViewStep( StepTypeEnum.SpongeFadeIn, 2 ) );
					stepList.Add( new FreeMoveStep( StepTypeEnum.FreeMove, Vector2.zero, new Vector2( 2000, 0 ), 2 ) );
					// AllCompleted with the voice cheer_put_01.
					stepList.Add( new CompleteStep( "cheer_put_01" ) );
					break;
				#endregion
				#region 0022
				// Three sponges, two cuts and an image change with fade indices 2,2. Lower cream,
				// drop, upper cream from the Cake22 sheet, a second drop, then spreads with 5 for
				// cream and clay. After those come CreamCompleted and a blackout block ending in a
				// diagonal cut and two free moves.
				case CakeType.Cake22:
					startUpAtlas.Add( "Pavilion01/Processing/Cake22/Parts01" );
					spongePositionAdjust = 35f;
					dropSpongeOffsetY = 20f;

					spongeDataList.Add( new SpongeData( "Cake22/Parts01", "sponge02" ) );
					spongeDataList.Add( new SpongeData( "Cake22/Parts01", "sponge01" ) );
					spongeDataList.Add( new SpongeData( "Cake22/Parts01", "sponge00" ) );
					
					stepList.Add( new CutStep( StepTypeEnum.CutCircle ) );
					stepList.Add( new MoveStep( StepTypeEnum.UpperCakeUp ) );
					stepList.Add( new CutStep( StepTypeEnum.CutCircle, "cut_again" ) );
					stepList.Add( new MoveStep( StepTypeEnum.UpperCakeUp ) );
					stepList.Add( new ChangeStep( StepTypeEnum.ChangeSpongeImage, null, "Cake22/Parts01", "sponge03", 2, 2 ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_lower_cream", "BtnCream/Parts01", "btn_cream3", "Cake22/Parts01", "sponge_cream1", new Vector2(0,-40) ) );
					stepList.Add( new MoveStep( StepTypeEnum.DropUpperCake ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_upper_cream", "Cake22/Parts01", "btn_cream_pink_jerry", "Cake22/Parts01", "sponge_cream2" , new Vector2(0,50)) );
					stepList.Add( new MoveStep( StepTypeEnum.DropUpperCake ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperLeft, "Circle", 5, 5 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperRight, "Circle", 5, 5 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideLeft, "Circle", 5  ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideRight, "Circle", 5 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.EndSpreadCream, "Circle", 5 ) );

					// CreamCompleted sits in the middle of the list with the complete sound and
					// voice; AllCompleted comes at the end.
					stepList.Add( new CompleteStep(StepTypeEnum.CreamCompleted ) );
					// ここからブロック
					stepList.Add( new ViewStep( StepTypeEnum.BlackOutOn ) );
					// The seven-argument ChangeStep sets adjustPosition (75,-135) with fade
					// indices 2,2; the next step uses (-50,0) with 1,1.
					stepList.Add( new ChangeStep( StepTypeEnum.ChangeSpongeImage, null, "Cake22/Parts01", "cake22_pink_half1" , 2, 2,new Vector2( 75, -135 ) ) );

					stepList.Add( new ChangeStep( StepTypeEnum.ChangeSpongeImage, null, "Cake22/Parts01", "cake22_pink_half2", 1, 1, new Vector2( -50, 0 ) ) );
					stepList.Add( new ViewStep( StepTypeEnum.SpongeFadeOut, 0 ) );
					stepList.Add( new ViewStep( StepTypeEnum.ClearAllTopping , 0) );
					stepList.Add( new ViewStep( StepTypeEnum.RoundCreamFadeOut ) );
					stepList.Add( new ViewStep( StepTypeEnum.BlackOutOff ) );
					stepList.Add( new CutStep( StepTypeEnum.CutStraightFreePosition, "guide_14", new Vector2(300,300), new Vector2( -300, -300 ) ) );
					// Moves index 1 from the origin to (-1200,1200); after the image change, the
					// next FreeMove takes it from (-1200,1200) to (-50,-70).
					stepList.Add( new FreeMoveStep( StepTypeEnum.FreeMove, Vector2.zero, new Vector2( -1200, 1200 ), 1 ) );
					stepList.Add( new ChangeStep( StepTypeEnum.ChangeSpongeImage, null, "Cake22/Parts01", "cake22_white_half" , 1, 1) );

					// ここまで
					// ここから後片付け

					stepList.Add( new FreeMoveStep( StepTypeEnum.FreeMove, new Vector2( -1200, 1200 ), new Vector2( -50, -70 ), 1 ) );
					stepList.Add( new CompleteStep("cheer_put_01") );

					break;
				#endregion
				#region 0023 / 0024 / 0025
				// Three cake types share identical sheets, offsets, sponges and steps.
				case CakeType.Cake23:
				case CakeType.Cake24:
				case CakeType.Cake25:
					startUpAtlas.Add( "Pavilion01/Processing/Sponge/Parts02" );
					startUpAtlas.Add( "Pavilion01/Processing/Clay/Parts01" );
					startUpAtlas.Add( "Pavilion01/Processing/SpreadFruit/Parts01" );
					startUpAtlas.Add( "Pavilion01/Processing/SpreadCream/Parts02" );
					startUpAtlas.Add( "Pavilion01/Processing/CircleCream1/Parts01" );
					spongePositionAdjust = 110f;
					dropSpongeOffsetY = 25f;

					spongeDataList.Add( new SpongeData( "Sponge/Parts02", "sponge00" ) );
					spongeDataList.Add( new SpongeData( "Sponge/Parts02", "sponge01" ) );
					
					stepList.Add( new CutStep( StepTypeEnum.CutCircle ) );
					// A plain Step, so it skips MoveStep's check and carries no fadeinout sound
					// name.
					stepList.Add( new Step( StepTypeEnum.UpperCakeUp ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_lower_cream", "BtnCream/Parts01", "btn_cream3", "SpreadCream/Parts02", "spread00", new Vector2( 0, -15 ) ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Fruit, "spread_fruits", "SpreadFruit/Parts03", "icon00", "SpreadFruit/Parts03", "spread01" ) );
					stepList.Add( new ToppingStep( StepTypeEnum.Cream, "spread_upper_cream", "BtnCream/Parts01", "btn_cream3", "SpreadCream/Parts02", "spread01", new Vector2( 0, 15 ) ) );
					stepList.Add( new MoveStep( StepTypeEnum.DropUpperCake ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperLeft, "Circle", 1, 3 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadUpperRight, "Circle", 1, 3 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideLeft, "Circle", 1 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.SpreadSideRight, "Circle", 1 ) );
					stepList.Add( new SpreadStep( StepTypeEnum.EndSpreadCream, "Circle", 1 ) );
					stepList.Add( new CompleteStep() );
					break;
				#endregion
			}
		}
	}
}
