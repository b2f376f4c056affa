/*
 * Holds the state of the single cake being made in Pavilion 01 and turns its selected cake type
 * into the per-type settings and asset names the pavilion needs. Cake is a lazily created
 * singleton, and setting its cake type is the one input that everything else derives from. Shape,
 * taste, dough type, allergy and Xmas flags, oven temperature and the two heights are read fresh
 * from static per-type tables on every access. The nested Pan, Dough and Sponge singletons build
 * sprite sheet and image names from Cake.instance's current shape and taste, so they follow any
 * change of type without being reset. Finished artwork is recorded as SpriteMap copies of Image
 * objects, either one full image or a sponge plus decorations, and cream colour is kept alongside
 * and converted to a hex string on request.
 */
using System;
using UnityEngine;
using ZennoVik;
using ZennoVik.Utilities;
using ZennoVik.Assemblies.Core;
using System.Collections.Generic;
using Models.Pavilion01.Enumerates;
using Image = ZennoVik.Assemblies.Core.Image;

namespace Models.Pavilion01
{
    /// <summary>
    /// ケーキ（パビリオン１）
    /// </summary>
    public class Cake : Base
    {
        /// <summary>
        /// Backing field for the lazily created singleton. Because it is static, the one Cake keeps
        /// its cakeType, images and cream colour for as long as this field holds it.
        /// </summary>
        private static Cake _instance;
        /// <summary>
        /// Current type, used as the key into all seven static maps, each of which lists the same
        /// 20 types. Until it is set it holds the enum's default value, and any derived getter
        /// throws KeyNotFoundException when its map lacks the current value, so a new CakeType
        /// needs an entry in every map.
        /// </summary>
        private CakeType _cakeType;

        // MEMO: クリームの色はシーンとまたいで使うため、delegateで管理するほどでもなく、ここで管理
        public CreamColor creamColor;

        // クラスのインスタンスが破棄されても静的フィールドは変化ないのでここでshape, taste, doughを管理
        // ケーキタイプ毎のshape
        public static Dictionary<CakeType, CakeShape> shapeMap = new Dictionary<CakeType, CakeShape>() {
            [CakeType.Special] = CakeShape.Heart,
            [CakeType.Cake08] = CakeShape.Circle,
            [CakeType.Cake09] = CakeShape.Circle,
            [CakeType.Cake10] = CakeShape.Rectangle,
            [CakeType.Cake11] = CakeShape.Circle,
            [CakeType.Cake11_2] = CakeShape.Circle,
            [CakeType.Cake12] = CakeShape.Circle,
            [CakeType.Cake13] = CakeShape.Circle,
            [CakeType.Cake14] = CakeShape.Circle,
            [CakeType.Cake15] = CakeShape.Circle,
            [CakeType.Cake16] = CakeShape.Halloween,
            [CakeType.Cake17] = CakeShape.Circle,
            [CakeType.Cake18] = CakeShape.Circle,
            [CakeType.Cake19] = CakeShape.Rectangle,
            [CakeType.Cake20] = CakeShape.Circle,
            [CakeType.Cake21] = CakeShape.Circle,
            [CakeType.Cake22] = CakeShape.Circle,
            [CakeType.Cake23] = CakeShape.Circle,
            [CakeType.Cake24] = CakeShape.Circle,
            [CakeType.Cake25] = CakeShape.Circle,
        };

        // ケーキタイプ毎のgenerate taste（デザイン上outputされるtaste）
        public static Dictionary<CakeType, CakeTaste> tasteMap = new Dictionary<CakeType, CakeTaste>() {
            [CakeType.Special] = CakeTaste.Normal,
            [CakeType.Cake08] = CakeTaste.Normal,
            [CakeType.Cake09] = CakeTaste.Normal,
            [CakeType.Cake10] = CakeTaste.Chocolate,
            [CakeType.Cake11] = CakeTaste.ChocolateAnimal,
            [CakeType.Cake11_2] = CakeTaste.ChocolateAnimal,
            [CakeType.Cake12] = CakeTaste.Normal,
            [CakeType.Cake13] = CakeTaste.Normal,
            [CakeType.Cake14] = CakeTaste.CocoaPowder,
            [CakeType.Cake15] = CakeTaste.Normal,
            [CakeType.Cake16] = CakeTaste.PumpkinPaste,
            [CakeType.Cake17] = CakeTaste.Normal,
            [CakeType.Cake18] = CakeTaste.Normal,
            [CakeType.Cake19] = CakeTaste.Chocolate,
            [CakeType.Cake20] = CakeTaste.Normal,
            [CakeType.Cake21] = CakeTaste.Matcha,
            [CakeType.Cake22] = CakeTaste.Normal,
            [CakeType.Cake23] = CakeTaste.Normal,
            [CakeType.Cake24] = CakeTaste.Normal,
            [CakeType.Cake25] = CakeTaste.Normal,
        };

        // ケーキタイプ毎の生地の種類（アレルギーフリーなケーキのためのtasteとは異なるためtasteと分けて管理）
        public static Dictionary<CakeType, DoughType> doughTypeMap = new Dictionary<CakeType, DoughType>()
        {
            [CakeType.Special] = DoughType.NormalBasic,
            [CakeType.Cake08] = DoughType.NormalBasic,
            [CakeType.Cake09] = DoughType.NormalBasic,
            [CakeType.Cake10] = DoughType.NormalBasic,
            [CakeType.Cake11] = DoughType.NormalBasic,
            [CakeType.Cake11_2] = DoughType.NormalBasic,
            [CakeType.Cake12] = DoughType.NormalBasic,
            [CakeType.Cake13] = DoughType.AllergyPumpkin,
            [CakeType.Cake14] = DoughType.AllergyCacao,
            [CakeType.Cake15] = DoughType.NormalBasic,
            [CakeType.Cake16] = DoughType.NormalPumpkin,
            [CakeType.Cake17] = DoughType.NormalBasic,
            [CakeType.Cake18] = DoughType.NormalBasic,
            [CakeType.Cake19] = DoughType.NormalBasic,
            [CakeType.Cake20] = DoughType.NormalBasic,
            [CakeType.Cake21] = DoughType.NormalBasic,
            [CakeType.Cake22] = DoughType.NormalBasic,
            [CakeType.Cake23] = DoughType.NormalBasic,
            [CakeType.Cake24] = DoughType.NormalBasic,
            [CakeType.Cake25] = DoughType.NormalBasic,
        };

        // ケーキタイプ毎の生地が卵／乳／小麦アレルギー対応かどうか
        public static Dictionary<CakeType, bool> isAllergyMap = new Dictionary<CakeType, bool>()
        {
            [CakeType.Special] = false,
            [CakeType.Cake08] = false,
            [CakeType.Cake09] = false,
            [CakeType.Cake10] = false,
            [CakeType.Cake11] = false,
            [CakeType.Cake11_2] = false,
            [CakeType.Cake12] = false,
            [CakeType.Cake13] = true,
            [CakeType.Cake14] = true,
            [CakeType.Cake15] = false,
            [CakeType.Cake16] = false,
            [CakeType.Cake17] = false,
            [CakeType.Cake18] = false,
            [CakeType.Cake19] = false,
            [CakeType.Cake20] = false,
            [CakeType.Cake21] = false,
            [CakeType.Cake22] = false,
            [CakeType.Cake23] = false,
            [CakeType.Cake24] = false,
            [CakeType.Cake25] = false,
        };

        // ケーキタイプ毎のクリスマス用デコレーションかどうか
        public static Dictionary<CakeType, bool> isXmasMap = new Dictionary<CakeType, bool>()
        {
            [CakeType.Special] = true,
            [CakeType.Cake08] = false,
            [CakeType.Cake09] = false,
            [CakeType.Cake10] = false,
            [CakeType.Cake11] = false,
            [CakeType.Cake11_2] = false,
            [CakeType.Cake12] = false,
            [CakeType.Cake13] = false,
            [CakeType.Cake14] = false,
            [CakeType.Cake15] = false,
            [CakeType.Cake16] = false,
            [CakeType.Cake17] = true,
            [CakeType.Cake18] = true,
            [CakeType.Cake19] = true,
            [CakeType.Cake20] = true,
            [CakeType.Cake21] = true,
            [CakeType.Cake22] = true,
            [CakeType.Cake23] = true,
            [CakeType.Cake24] = true,
            [CakeType.Cake25] = true,
        };

        // ケーキタイプ毎のオーブンの設定温度
        public static Dictionary<CakeType, int> ovenTemperatureMap = new Dictionary<CakeType, int>()
        {
            [CakeType.Special] = 180,
            [CakeType.Cake08] = 180,
            [CakeType.Cake09] = 180,
            [CakeType.Cake10] = 180,
            [CakeType.Cake11] = 180,
            [CakeType.Cake11_2] = 180,
            [CakeType.Cake12] = 180,
            [CakeType.Cake13] = 180,
            [CakeType.Cake14] = 180,
            [CakeType.Cake15] = 200,
            [CakeType.Cake16] = 160,
            [CakeType.Cake17] = 180,
            [CakeType.Cake18] = 180,
            [CakeType.Cake19] = 180,
            [CakeType.Cake20] = 180,
            [CakeType.Cake21] = 180,
            [CakeType.Cake22] = 180,
            [CakeType.Cake23] = 180,
            [CakeType.Cake24] = 180,
            [CakeType.Cake25] = 180,
        };

        // ケーキタイプ毎の生地を入れる状態のパンの高さ
        public static Dictionary<CakeType, float> heightFilledMap = new Dictionary<CakeType, float>()
        {
            [CakeType.Special] = 75f,
            [CakeType.Cake08] = 75f,
            [CakeType.Cake09] = 75f,
            [CakeType.Cake10] = -25f,// NOTE: 8分位置で高さを合わせる
            [CakeType.Cake11] = 75f,
            [CakeType.Cake11_2] = 75f,
            [CakeType.Cake12] = 75f,
            [CakeType.Cake13] = 75f,
            [CakeType.Cake14] = 75f,
            [CakeType.Cake15] = 75f,
            [CakeType.Cake16] = 25f,// NOTE: なるべく正中に配置を合わせる
            [CakeType.Cake17] = 75f,
            [CakeType.Cake18] = 75f,
            [CakeType.Cake19] = -25f,// NOTE: などなるべく正中に配置を合わせる
            [CakeType.Cake20] = 75f,
            [CakeType.Cake21] = 75f,
            [CakeType.Cake22] = 75f,
            [CakeType.Cake23] = 75f,
            [CakeType.Cake24] = 75f,
            [CakeType.Cake25] = 75f,
        };

        // ケーキタイプ毎の1/4に分割した時の生地の展開先のy座標
        public static Dictionary<CakeType, float> heightBakedMap = new Dictionary<CakeType, float>()
        {
            [CakeType.Special] = 100f,
            [CakeType.Cake08] = 100f,
            [CakeType.Cake09] = 100f,
            [CakeType.Cake10] = 100f,
            [CakeType.Cake11] = 100f,
            [CakeType.Cake11_2] = 100f,
            [CakeType.Cake12] = 100f,
            [CakeType.Cake13] = 100f,
            [CakeType.Cake14] = 100f,
            [CakeType.Cake15] = 100f,
            [CakeType.Cake16] = 0f,
            [CakeType.Cake17] = 100f,
            [CakeType.Cake18] = 100f,
            [CakeType.Cake19] = 100f,
            [CakeType.Cake20] = 100f,
            [CakeType.Cake21] = 60f,// NOTE: 高さである程度の山になり生地がトッピングイベント中にサリッキーの操作可能な生地の範囲外にならないため
            [CakeType.Cake22] = 100f,
            [CakeType.Cake23] = 100f,
            [CakeType.Cake24] = 100f,
            [CakeType.Cake25] = 100f,
        };

        /// <summary>
        /// These are fetched while Cake is being constructed, so they refer to the same objects as
        /// Pan.instance, Dough.instance and Sponge.instance. This causes no recursion, because
        /// those classes only touch Cake.instance inside their property getters.
        /// </summary>
        public Pan pan = Pan.instance;
        public Dough dough = Dough.instance;
        public Sponge sponge = Sponge.instance;

        /// <summary>
        /// Set by SetFullImage. While it is non-null it is the only item AllSpriteItems returns,
        /// and nothing in this class sets it back to null.
        /// </summary>
        public SpriteMap fullImage;
        /// <summary>
        /// Replaced with a new SpriteMap on each SetSpongeImage call.
        /// </summary>
        public SpriteMap spongeImage;
        /// <summary>
        /// Created on the first decoration call and only ever appended to, so it keeps entries from
        /// earlier calls in the order they were added.
        /// </summary>
        public List<SpriteMap> decorationImages;

        /// <summary>
        /// Private, so the instance property is the only way to obtain a Cake.
        /// </summary>
        private Cake()
        {
            if (!Debug.isDebugBuild) return;
        }

        /// <summary>
        /// Creates the Cake on first access and returns the same object afterwards. Creation also
        /// runs the field initialisers that fetch the Pan, Dough and Sponge singletons.
        /// </summary>
        public static Cake instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Cake();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Plain wrapper around _cakeType. No derived value is cached, so a new value takes effect
        /// at the next read of shape, taste, the Pan names and so on.
        /// </summary>
        public CakeType cakeType
        {
            get
            {
                return _cakeType;
            }
            set
            {
                _cakeType = value;
            }
        }

        /// <summary>
        /// Looks up the current type in shapeMap on each read. For example, Cake10 gives Rectangle,
        /// Cake16 gives Halloween and Special gives Heart.
        /// </summary>
        public CakeShape shape
        {
            get
            {
                return shapeMap[cakeType];
            }
        }

        /// <summary>
        /// This taste drives asset names and dough colour and is kept apart from doughType. For
        /// example, Cake14 reads CocoaPowder here but AllergyCacao from doughType, and Cake16 reads
        /// PumpkinPaste here but NormalPumpkin there.
        /// </summary>
        public CakeTaste taste
        {
            get
            {
                return tasteMap[cakeType];
            }
        }

        public DoughType doughType
        {
            get
            {
                return doughTypeMap[cakeType];
            }
        }

        /// <summary>
        /// Per isAllergyMap, only Cake13 and Cake14 return true.
        /// </summary>
        public bool isAllergy
        {
            get
            {
                return isAllergyMap[cakeType];
            }
        }

        /// <summary>
        /// Returns true for Special and Cake17 through Cake25, and false for Cake08 through Cake16,
        /// including Cake11_2.
        /// </summary>
        public bool isXmas
        {
            get
            {
                return isXmasMap[cakeType];
            }
        }

        /// <summary>
        /// Returns 180 for most types, 200 for Cake15 and 160 for Cake16.
        /// </summary>
        public int ovenTemperature
        {
            get
            {
                return ovenTemperatureMap[cakeType];
            }
        }

        /// <summary>
        /// Pan height while dough is poured in: 75 for most types, -25 for Cake10 and Cake19, and
        /// 25 for Cake16.
        /// </summary>
        public float heightFilled
        {
            get
            {
                return heightFilledMap[cakeType];
            }
        }

        /// <summary>
        /// Y target for the dough when it is split into quarters: 100 for most types, 0 for Cake16
        /// and 60 for Cake21.
        /// </summary>
        public float heightBaked
        {
            get
            {
                return heightBakedMap[cakeType];
            }
        }

        /// <summary>
        /// Chooses between the two ways a finished cake is recorded. A full image wins outright;
        /// otherwise the list is the sponge image followed by the decorations in insertion order.
        /// The list is new on each call, but its SpriteMap entries are the same objects this Cake
        /// holds, so editing them changes the stored data.
        /// </summary>
        public List<SpriteMap> AllSpriteItems()
        {
            var items = new List<SpriteMap>();
            if (fullImage != null)
            {
                items.Add(fullImage);
            }
            else
            {
                items.Add(spongeImage);
                items.AddRange(decorationImages);
            }
            return items;
        }

        /// <summary>
        /// Only assigns cakeType. Every derived property and nested name follows the new type,
        /// while images, decorations and creamColor keep their earlier values.
        /// </summary>
        public void DeterminateCakeType(CakeType cakeType)
        {
            this.cakeType = cakeType;
        }

        /// <summary>
        /// Builds a new SpriteMap from the Image, copying name, sheet name and position and storing
        /// sortingOrder as depth. A second call replaces the previous full image rather than adding
        /// to it.
        /// </summary>
        public void SetFullImage(Image sprite)
        {
            fullImage = new SpriteMap();
            fullImage.imageName = sprite.imageName;
            fullImage.spriteSheetName = sprite.spriteSheetName;
            fullImage.position = sprite.position;
            fullImage.depth = sprite.sortingOrder;
        }

        /// <summary>
        /// Same copy as SetFullImage, but into spongeImage, which AllSpriteItems only uses while
        /// fullImage is null.
        /// </summary>
        public void SetSpongeImage(Image sprite)
        {
            spongeImage = new SpriteMap();
            spongeImage.imageName = sprite.imageName;
            spongeImage.spriteSheetName = sprite.spriteSheetName;
            spongeImage.position = sprite.position;
            spongeImage.depth = sprite.sortingOrder;
        }

        /// <summary>
        /// Appends one SpriteMap per element in list order without clearing, so repeated calls
        /// accumulate entries. An empty list only ensures decorationImages exists. The generic
        /// parameter lets a list of an Image subclass be passed directly, since List&lt;T&gt; is
        /// invariant and would not convert to List&lt;Image&gt;.
        /// </summary>
        public void SetDecorationImages<T>(List<T> spriteList) where T : Image
        {

            if (decorationImages == null)
            {
                decorationImages = new List<SpriteMap>();
            }
            foreach (var sprite in spriteList)
            {
                var item = new SpriteMap();
                item.imageName = sprite.imageName;
                item.spriteSheetName = sprite.spriteSheetName;
                item.position = sprite.position;
                item.depth = sprite.sortingOrder;
                decorationImages.Add(item);
            }
        }

        /// <summary>
        /// Single-item form of SetDecorationImages that creates the list if needed and appends one
        /// copied SpriteMap.
        /// </summary>
        public void AddDecorationImages<T>(T sprite) where T : Image
        {
            if (decorationImages == null)
            {
                decorationImages = new List<SpriteMap>();
            }
            var spriteMap = new SpriteMap();
            spriteMap.imageName = sprite.imageName;
            spriteMap.spriteSheetName = sprite.spriteSheetName;
            spriteMap.position = sprite.position;
            spriteMap.depth = sprite.sortingOrder;
            decorationImages.Add(spriteMap);
        }

        /// <summary>
        /// Converts the stored creamColor field.
        /// </summary>
        public string CreamColorHexCode()
        {
            return GetCreamColorHexCode(creamColor);
        }

        /// <summary>
        /// Converts the colour given and ignores the stored field, so callers can get a hex string
        /// for a colour not yet chosen.
        /// </summary>
        public string CreamColorHexCode(CreamColor creamColor)
        {
            return GetCreamColorHexCode(creamColor);
        }

        /// <summary>
        /// Maps each named CreamColor to a six-character hex string with no leading '#'. Any value
        /// not listed, such as an out-of-range cast, falls to default and gets the same string as
        /// White.
        /// </summary>
        private string GetCreamColorHexCode(CreamColor creamColor)
        {
            string hexCode = string.Empty;
            switch (creamColor)
            {
                case CreamColor.Brown:
                    hexCode = "964317";
                    break;
                case CreamColor.Green:
                    hexCode = "cbfeb1";
                    break;
                case CreamColor.Orange:
                    hexCode = "f9c272";
                    break;
                case CreamColor.Pink:
                    hexCode = "fcbac5";
                    break;
                case CreamColor.Purple:
                    hexCode = "d0adf8";
                    break;
                case CreamColor.White:
                    hexCode = "ffffff";
                    break;
                case CreamColor.Yellow:
                    hexCode = "fae89d";
                    break;
                // fallback
                default:
                    hexCode = "ffffff";
                    break;
            }
            return hexCode;
        }

        /// <summary>
        /// Its names depend only on the cake's shape. For Cake10, whose shape is Rectangle, the
        /// sheet is "Pavilion01/Common/PanRectangle" and the images are "pan_rectangle_front" and
        /// "pan_rectangle_back". The sheet name keeps the enum's casing, while the image names are
        /// lowercased.
        /// </summary>
        public class Pan : Base
        {
            private static Pan _instance;

            public static Pan instance
            {
                get
                {
                    if (_instance == null)
                    {
                        _instance = new Pan();
                    }
                    return _instance;
                }
            }

            public string spriteSheetName
            {
                get
                {
                    return $"Pavilion01/Common/Pan{Cake.instance.shape}";
                }
            }

            public string imageNameFront
            {
                get
                {
                    return $"pan_{Cake.instance.shape.ToString().ToLower()}_{Anteroposterior.Front.ToString().ToLower()}";
                }
            }

            public string imageNameBack
            {
                get
                {
                    return $"pan_{Cake.instance.shape.ToString().ToLower()}_{Anteroposterior.Back.ToString().ToLower()}";
                }
            }
        }

        /// <summary>
        /// Reads Cake.instance.taste, so its colour and image names follow the cake's taste rather
        /// than its doughType.
        /// </summary>
        public class Dough : Base
        {
            private static Dough _instance;

            public static Dough instance
            {
                get
                {
                    if (_instance == null)
                    {
                        _instance = new Dough();
                    }
                    return _instance;
                }
            }

            /// <summary>
            /// Every taste that tasteMap assigns to a cake type has a key here, so color does not
            /// throw for any of the 20 listed types. Chocolate and ChocolateAnimal share one colour
            /// string, and each string is parsed once during static initialisation.
            /// </summary>
            public static Dictionary<CakeTaste, Color> colorMap = new Dictionary<CakeTaste, Color>() {
                [CakeTaste.Normal] = ColorParser.RGBA("ffd45100"),
                [CakeTaste.Chocolate] = ColorParser.RGBA("3d1b0000"),
                [CakeTaste.Strawberry] = ColorParser.RGBA("ff7d7700"),
                [CakeTaste.PumpkinPowder] = ColorParser.RGBA("eeaf5100"),
                [CakeTaste.PumpkinPaste] = ColorParser.RGBA("da753800"),
                [CakeTaste.CocoaPowder] = ColorParser.RGBA("44220000"),
                [CakeTaste.Matcha] = ColorParser.RGBA("739a4d00"),
                [CakeTaste.ChocolateAnimal] = ColorParser.RGBA("3d1b0000"),

            };

            public Color color
            {
                get
                {
                    return colorMap[Cake.instance.taste];
                }
            }

            /// <summary>
            /// The three taste names share one pattern and pass the taste through ToLowerSnakeCase,
            /// whereas shape names in this file use plain ToLower.
            /// </summary>
            public string imageNameTasteIcon
            {
                get
                {
                    return $"icon_taste_{Cake.instance.taste.ToString().ToLowerSnakeCase()}";
                }
            }

            public string imageNameTasteDough
            {
                get
                {
                    return $"taste_dough_{Cake.instance.taste.ToString().ToLowerSnakeCase()}";
                }
            }

            public string imageNameTasteMarble
            {
                get
                {
                    return $"taste_marble_{Cake.instance.taste.ToString().ToLowerSnakeCase()}";
                }
            }
        }

        /// <summary>
        /// Its names combine shape and taste, and unlike Pan they carry the Pavilion01/Common
        /// folder inside the image name itself. For Cake10 the baking name begins
        /// "Pavilion01/Common/sponge_baking_rectangle_", followed by the converted Chocolate taste.
        /// </summary>
        public class Sponge : Base
        {
            private static Sponge _instance;

            public static Sponge instance
            {
                get
                {
                    if (_instance == null)
                    {
                        _instance = new Sponge();
                    }
                    return _instance;
                }
            }

            public string imageNameBaking
            {
                get
                {
                    return $"Pavilion01/Common/sponge_baking_{Cake.instance.shape.ToString().ToLower()}_{Cake.instance.taste.ToString().ToLowerSnakeCase()}";
                }
            }

            public string imageNameBaked
            {
                get
                {
                    return $"Pavilion01/Common/sponge_baked_{Cake.instance.shape.ToString().ToLower()}_{Cake.instance.taste.ToString().ToLowerSnakeCase()}";
                }
            }
        }

        /// <summary>
        /// Plain record of one placed sprite, where depth holds the source Image's sortingOrder.
        /// The Set and Add methods use the empty constructor and then assign each field.
        /// </summary>
        public class SpriteMap: Base
        {
            public string imageName;
            public string spriteSheetName;
            public Vector2 position;
            public int depth;

            public SpriteMap() { }

            public SpriteMap(string imageName, string spriteSheetName, Vector2 position, int depth)
            {
                this.imageName = imageName;
                this.spriteSheetName = spriteSheetName;
                this.position = position;
                this.depth = depth;
            }
        }
    }
}
