using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZennoVik;
using ZennoVik.Collections;
using ZennoVik.Libraries;
using ZennoVik.Networks;
using ZennoVik.Utilities;
using ZennoVik.Utilities.Commands;
using ZennoVik.Assemblies.Core;
using static ZennoVik.Utilities.Sequence;
using ZennoVik.Models.Pavilions;
using Models.Pavilion01;

namespace Assemblies.Pavilion01.Package
{
    /// <summary>
    /// Package scene: shows the finished cake, plays the staff and customer voices, closes the box
    /// and returns to the shop.
    /// </summary>
    public class Container : ZennoVik.Assemblies.Core.Container
    {
        /// <summary>
        /// Holds the last Container that ran Awake, so other code can reach it through instance.
        /// </summary>
        private static Container _instance = null;

        private List<CakeParts> cakeParts;
        private Box box;
        private Box closeBox;

        public Container()
        {
        }

        public static Container instance {
            get {
                return _instance;
            }
        }

        /// <summary>
        /// instanceのセットだけ行います。
        /// </summary>
        public override void Awake()
        {
            _instance = this;
        }

        /// <summary>
        /// Assets are registered before base.Prepare so the base step loads them; later steps rely
        /// on every one of these being loaded.
        /// </summary>
        public override void Prepare()
        {
            // This voice name must match the one PlayVoice uses in Perform, or that line will not
            // have been preloaded.
            var voiceName = "Pavilion01/Package/VO_"
                + Models.Pavilion01.Staff.instance.CreateVoiceName("confirm_cake");
            AddPrepareAudioItem(voiceName);

            var voiceName2 = "Pavilion01/Package/VO_"
                + Models.Pavilion01.Customer.instance.CreateVoiceName("wonderful");
            AddPrepareAudioItem(voiceName2);

            // Loads only the atlases this cake type needs, e.g. Cake10 needs only
            // "Pavilion01/Package/Cake1011".
            var atlasList = PrepareAtlasListByCakeType();
            foreach (var atlasName in atlasList){
                AddPrepareSpriteSheet(atlasName);
            }

            AddPrepareRawImage("Pavilion01/Package/{0}/background".Sprintf(
                                Models.Pavilion01.Pavilion01.EVENT_SEASON));

            // Loaded for the Message image, which appears only for Special cakes.
            AddPrepareRawImage("Pavilion01/Package/message");

            base.Prepare();
            onPrepareDelegateList.Add(delegate
            {
                // Each numbered cake gets one whole-cake image at depth 10 from the atlas loaded
                // for it. The sheet here must match PrepareAtlasListByCakeType.
                switch(Models.Pavilion01.Cake.instance.cakeType){
                    case Enumerates.CakeType.Cake08:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake08",
                            spriteSheetName: "Pavilion01/Package/Cake0809",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake09:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake09",
                            spriteSheetName: "Pavilion01/Package/Cake0809",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake10:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake10",
                            spriteSheetName: "Pavilion01/Package/Cake1011",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake11:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake11",
                            spriteSheetName: "Pavilion01/Package/Cake1011",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake11_2:
                        Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake11_2",
                            spriteSheetName: "Pavilion01/Package/Cake11_2",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake12:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake12",
                            spriteSheetName: "Pavilion01/Package/Cake1213",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake13:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake13",
                            spriteSheetName: "Pavilion01/Package/Cake1213",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake14:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake14",
                            spriteSheetName: "Pavilion01/Package/Cake1415",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake15:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake15",
                            spriteSheetName: "Pavilion01/Package/Cake1415",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake16:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake16",
                            spriteSheetName: "Pavilion01/Package/Cake1617",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake17:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake17",
                            spriteSheetName: "Pavilion01/Package/Cake1617",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake18:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake18",
                            spriteSheetName: "Pavilion01/Package/Cake1819",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake19:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake19",
                            spriteSheetName: "Pavilion01/Package/Cake1819",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake20:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake20",
                            spriteSheetName: "Pavilion01/Package/Cake2021",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake21:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake21",
                            spriteSheetName: "Pavilion01/Package/Cake2021",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake22:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake22",
                            spriteSheetName: "Pavilion01/Package/Cake2223",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake23:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake23",
                            spriteSheetName: "Pavilion01/Package/Cake2223",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake24:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake24",
                            spriteSheetName: "Pavilion01/Package/Cake2425",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    case Enumerates.CakeType.Cake25:
                       Models.Pavilion01.Cake.instance.fullImage = 
                        new Models.Pavilion01.Cake.SpriteMap(
                            imageName: "full_image_cake25",
                            spriteSheetName: "Pavilion01/Package/Cake2425",
                            position: new Vector2(0, 0),
                            depth: 10
                        );
                        break;

                    // Special gets no fullImage; Perform builds it from spongeImage and
                    // decorationImages.
                    case Enumerates.CakeType.Special:                        
                        break;
                    // Any type not listed keeps whatever fullImage the model already held, and
                    // Perform's default branch uses it.
                    default:
                        break;
                }
                // Created here, not in the constructor, so each showing starts with an empty list.
                cakeParts = new List<CakeParts>();
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            // Steps run in order: build the scene, add the cake, sound and voices, close the box,
            // then go back to the shop.
            sequence.InitOrLoad("Pavilion01PackageContainer", false, -1)
            .Add(delegate
            {

                Instantiate<Background>();
                // The open box is shown first. The closed box is made at the same time but hidden
                // with alpha 0, so closing only swaps alpha.
                box = Instantiate<Box>();
                box.state = Box.State.Open;
                closeBox = Instantiate<Box>();
                closeBox.alpha = 0f;
                closeBox.state = Box.State.Close;

                if (Models.Pavilion01.Cake.instance.cakeType.Equals(
                    Models.Pavilion01.Enumerates.CakeType.Special))
                {
                    Instantiate<Message>();
                }

                // Allergy gets one plain note. Only Cake22 without allergy gets two, one 75 higher
                // and one with fixed text.
                if (Models.Pavilion01.Cake.instance.isAllergy)
                {
                    Instantiate<Annotation>();
                }

                else if (Models.Pavilion01.Cake.instance.cakeType.Equals(
                    Models.Pavilion01.Enumerates.CakeType.Cake22))
                {
                    var annotation01 = Instantiate<Annotation>();
                    annotation01.position += new Vector2(0, 75);

                    var annotation02 = Instantiate<Annotation>();
                    annotation02.text = "※アイシングクッキーは別売です";
                }
            })
            .Add(delegate
            {
                switch (Models.Pavilion01.Cake.instance.cakeType)
                {
                    case Enumerates.CakeType.Special:
                        // A Special cake is built in layers. The sponge is tinted with the cream
                        // colour, and each decoration keeps the depth of its model entry.
                        var sponge = Instantiate<CakeParts>();
                        sponge.imageName = Models.Pavilion01.Cake.instance.spongeImage.imageName;
                        sponge.spriteSheetName = Models.Pavilion01.Cake.instance.spongeImage.spriteSheetName;
                        sponge.position = Models.Pavilion01.Cake.instance.spongeImage.position;
                        sponge.depth = Models.Pavilion01.Cake.instance.spongeImage.depth;
                        // Sorting order copies depth so the layers are drawn in model depth order.
                        sponge.sortingOrder = Models.Pavilion01.Cake.instance.spongeImage.depth;
                        sponge.color = ZennoVik.Utilities.ColorParser.RGB(
                            Models.Pavilion01.Cake.instance.CreamColorHexCode()
                        );
                        cakeParts.Add(sponge);

                        foreach(var decorationImage in Models.Pavilion01.Cake.instance.decorationImages)
                        {
                            var decoration = Instantiate<CakeParts>();
                            decoration.imageName = decorationImage.imageName;
                            decoration.spriteSheetName = decorationImage.spriteSheetName;
                            decoration.position = decorationImage.position;
                            decoration.depth = decorationImage.depth;
                            decoration.sortingOrder = decorationImage.depth;
                            cakeParts.Add(decoration);
                        }

                        break;
                    default:
                        // Numbered cakes use the single fullImage chosen in Prepare.
                        var cake = Instantiate<CakeParts>();
                        cake.imageName = Models.Pavilion01.Cake.instance.fullImage.imageName;
                        cake.spriteSheetName = Models.Pavilion01.Cake.instance.fullImage.spriteSheetName;
                        cake.position = Models.Pavilion01.Cake.instance.fullImage.position;
                        cake.depth = Models.Pavilion01.Cake.instance.fullImage.depth;
                        cake.sortingOrder = Models.Pavilion01.Cake.instance.fullImage.depth;
                        cakeParts.Add(cake);

                        if(Models.Pavilion01.Cake.instance.cakeType.Equals(
                            Models.Pavilion01.Enumerates.CakeType.Cake22))
                        {
                            // Cake22 is drawn 1.25 times larger and 50 higher, with decorations
                            // shifted up 200 to sit on the larger cake.
                            cake.scale *= 1.25f;
                            cake.position += new Vector2(0, 50);

                            foreach(var decorationImage in Models.Pavilion01.Cake.instance.decorationImages)
                            {
                                var decoration = Instantiate<CakeParts>();
                                decoration.imageName = decorationImage.imageName;
                                decoration.spriteSheetName = decorationImage.spriteSheetName;
                                decoration.position = decorationImage.position + new Vector2(0, 200);
                                decoration.depth = decorationImage.depth;
                                decoration.sortingOrder = decorationImage.depth;
                                decoration.scale *= 1.25f;
                                cakeParts.Add(decoration);
                            }
                        }
                        break;
                }
                // Set once the cake is on screen, before the sounds and voices play.
                performed = true;
                return;
            })
            .PlaySE("Pavilion01/Package/SE_show_cake", .5f)
            .PlayVoice("Pavilion01/Package/VO_"
                + Models.Pavilion01.Staff.instance.CreateVoiceName("confirm_cake"), 1.5f)
            .PlayVoice("Pavilion01/Package/VO_"
                + Models.Pavilion01.Customer.instance.CreateVoiceName("wonderful"), 1.5f)
            .Add(delegate
            {
                // Closing hides every cake part and the open box and shows the closed box, so
                // nothing shows through the closed lid.
                foreach (var cakePart in cakeParts)
                {
                    cakePart.alpha = 0;
                }

                box.alpha = 0;
                closeBox.alpha = 1;
            })
            .PlaySE("Pavilion01/Package/SE_close_box", .5f)
            .Wait(2.0f)
            .Add(delegate
            {
                // The phase is set before the switch so the shop scene opens in ReceiveAfter.
                Models.Pavilion01.Shop.instance.phase
                = Models.Pavilion01.Enumerates.ContainerShopPhase.ReceiveAfter;
                Root.instance.ToggleContainer<Assemblies.Pavilion01.Shop.Container,  Container>();
            })
            .Run();
        }

        /// <summary>
        /// Lists the atlases each cake type needs. Pairs of types share one sheet; Special needs
        /// two parts sheets. An unknown type returns an empty list.
        /// </summary>
        private List<string> PrepareAtlasListByCakeType()
        {
            var atlases = new List<string>();

            switch(Models.Pavilion01.Cake.instance.cakeType) {

                case Enumerates.CakeType.Cake08:
                case Enumerates.CakeType.Cake09:
                    atlases.Add("Pavilion01/Package/Cake0809");
                    break;

                case Enumerates.CakeType.Cake10:
                case Enumerates.CakeType.Cake11:
                    atlases.Add("Pavilion01/Package/Cake1011");
                    break;

                case Enumerates.CakeType.Cake11_2:
                    atlases.Add("Pavilion01/Package/Cake11_2");
                    break;

                case Enumerates.CakeType.Cake12:
                case Enumerates.CakeType.Cake13:
                    atlases.Add("Pavilion01/Package/Cake1213");
                    break;

                case Enumerates.CakeType.Special:
                    atlases.Add("Pavilion01/Decoration/SpecialCake/Parts01");
                    atlases.Add("Pavilion01/Decoration/SpecialCake/Parts02");
                    break;

                case Enumerates.CakeType.Cake14:
                case Enumerates.CakeType.Cake15:
                    atlases.Add("Pavilion01/Package/Cake1415");
                    break;

                case Enumerates.CakeType.Cake16:
                case Enumerates.CakeType.Cake17:
                    atlases.Add("Pavilion01/Package/Cake1617");
                    break;

                case Enumerates.CakeType.Cake18:
                case Enumerates.CakeType.Cake19:
                    atlases.Add("Pavilion01/Package/Cake1819");
                    break;

                case Enumerates.CakeType.Cake20:
                case Enumerates.CakeType.Cake21:
                    atlases.Add("Pavilion01/Package/Cake2021");
                    break;

                case Enumerates.CakeType.Cake22:
                case Enumerates.CakeType.Cake23:
                    atlases.Add("Pavilion01/Package/Cake2223");
                    break;

                case Enumerates.CakeType.Cake24:
                case Enumerates.CakeType.Cake25:
                    atlases.Add("Pavilion01/Package/Cake2425");
                    break;

                default:  
                    break;
            }

            return atlases;
        }
    }
}
