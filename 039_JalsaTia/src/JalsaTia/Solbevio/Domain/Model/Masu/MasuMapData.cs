/*
 * Defines the fixed board as forty squares, positions 0 through 39, each a MasuModel with a square
 * type, an icon and a list of attributes. ModelMap lists the squares in board order and keys them
 * by Position, and most entries come from the private factory helpers. Each helper picks the
 * square type and a default icon and adds its own attributes, such as a transit scene or a popup
 * scene plus its money, item, rest or move data. GetMasuIconType may then override the icon from
 * the caller's extra attributes, and CreateAttributes appends those extras after the helper's own.
 */
using System.Collections.Generic;
using System.Linq;
using JalsaTia.Solbevio.Application.Enumerates;

namespace JalsaTia.Solbevio.Domain.Model.Masu
{
    /// <summary>
    /// Keeps no state between calls, because every model is built on demand from the literal data
    /// below.
    /// </summary>
    public static class MasuMapData
    {
        public static IDictionary<int, IMasuModel> ModelMap =>
            new List<IMasuModel>
            {
                new MasuModel
                (
                    position: 0,
                    type: MasuType.Start,
                    iconType: MasuIconType.Start
                ),
                CreateGoodItemEvent
                (
                    position: 1,

                    itemType: ItemType.Juice,
                    message: "パパに\nかってもらったよ！",

                    new MasuAttributePerson(person: PersonType.Father)
                ),
                CreateNormal(position: 2),
                CreateShop3Button(position: 3),
                CreateGoodMoneyEvent
                (
                    position: 4,

                    money: 200,
                    message: "おばあちゃんに\nもらったよ！",

                    new MasuAttributePerson(person: PersonType.GrandMother)
                ),
                CreateNormal(position: 5),
                CreateBadMoveToEvent
                (
                    position: 6,

                    backPosition: 0,
                    backType: BackType.FallDown,
                    message: "ころんじゃった\nママに\u3000てあて\nしてもらおう",
                    buttonMessage: "スタートに\u3000もどる"
                ),
                CreateFakerFree
                (
                    position: 7,

                    fakerType: FakerType.RingThrowingFree,
                    message: "わなげの\u3000おみせに きたよ！",
                    new MasuAttributeLotteryDiceItem
                    (
                        new LotteryDiceModel(itemType: ItemType.Toy, itemIds: new[] { 1, 2 }),
                        new LotteryDiceModel(itemType: ItemType.Toy, itemIds: new[] { 3, 4 }),
                        new LotteryDiceModel(itemType: ItemType.Juice, itemIds: new[] { 5, 6 })
                    ),

                    new MasuAttributeForceStop()
                ),
                CreateNormal(position: 8),
                CreateShop3Button(position: 9),
                CreateGoodMoneyEvent
                (
                    position: 10,

                    money: 200,
                    message: "おじいちゃんに\nもらったよ！",

                    new MasuAttributePerson(person: PersonType.GrandFather)
                ),
                CreateNormal(position: 11),
                CreateShop3Button(position: 12),
                CreateShop1Button
                (
                    position: 13,

                    new MasuAttributeItem(itemId: 26),
                    new MasuAttributeForceStop()
                ),
                CreateNormal(position: 14),
                CreateGoodMoneyEvent
                (
                    position: 15,

                    money: 100,
                    message: "おばあちゃんに\nもらったよ！",

                    new MasuAttributePerson(person: PersonType.GrandMother)
                ),
                CreateShop3Button(position: 16),
                CreateNormal(position: 17),
                CreateBadRestEvent
                (
                    position: 18,

                    restType: RestType.Full,
                    message: "おなかが\u3000いっぱいで\nうごけない。"
                ),
                CreateFakerPay
                (
                    position: 19,

                    fakerType: FakerType.GoldFish,
                    price: 100,
                    message: "きんぎょつりの おみせに\u3000きたよ！",
                    new MasuAttributeLotteryDiceItem
                    (
                        new LotteryDiceModel(itemType: ItemType.GoldFish4, itemIds: new[] { 1, 2 }),
                        new LotteryDiceModel(itemType: ItemType.GoldFish2, itemIds: new[] { 3, 4, 5 }),
                        new LotteryDiceModel(itemType: ItemType.Juice, itemIds: new[] { 6 })
                    )
                ),
                CreateNormal(position: 20),
                CreateShop3Button
                (
                    position: 21,

                    new MasuAttributeForceIncludeOfferedItem(),
                    new MasuAttributeForceStop()
                ),
                CreateFakerPay
                (
                    position: 22,

                    fakerType: FakerType.Yoyo,
                    price: 100,
                    message: "ヨーヨーつりの おみせに\u3000きたよ！",
                    new MasuAttributeLotteryDiceItem
                    (
                        new LotteryDiceModel(itemType: ItemType.Yoyo, itemIds: new[] { 1, 2 }),
                        new LotteryDiceModel(itemType: ItemType.Yoyo, itemIds: new[] { 3, 4 }),
                        new LotteryDiceModel(itemType: ItemType.Juice, itemIds: new[] { 5, 6 })
                    )
                ),
                CreateNormal(position: 23),
                CreateBadRestEvent
                (
                    position: 24,

                    restType: RestType.Tired,
                    message: "あるきつかれた"
                ),
                CreateShop3Button(position: 25),
                CreateNormal(position: 26),
                CreateShop3Button(position: 27),
                CreateNormal(position: 28),
                CreateGoodMoneyEvent
                (
                    position: 29,

                    money: 300,
                    message: "おばあちゃんに\nもらったよ！",

                    new MasuAttributePerson(person: PersonType.GrandMother),
                    new MasuAttributeForceStop()
                ),
                CreateBadMoneyEvent
                (
                    position: 30,

                    money: 100,
                    lostMoneyType: LostMoneyType.Dog,
                    message: "いぬに\u3000ほえられて\nびっくりした\nなくしちゃった。",
                    new MasuAttributeConditionItem(new []{26})
                ),
                CreateNormal(position: 31),
                CreateGoodItemEvent
                (
                    position: 32,

                    itemType: ItemType.Food,
                    message: "おじいちゃんに\nかってもらったよ！",

                    new MasuAttributePerson(person: PersonType.GrandFather)
                ),
                CreateBadItemEvent
                (
                    position: 33,

                    message: "おとしちゃった。"
                ),
                CreateBadRestEvent
                (
                    position: 34,

                    restType: RestType.StomachAche,
                    message: "たべすぎて\nおなかが\u3000いたくなった。\nトイレに\u3000いく",

                    new MasuAttributeChangeIcon(MasuIconType.Toilet)
                ),
                CreateBadMoneyEvent
                (
                    position: 35,

                    money: 200,
                    lostMoneyType: LostMoneyType.PocketHole,
                    message: "ポケットに\nあなが\u3000あいていた。\nなくしちゃった。",
                    new MasuAttributeConditionItem(new[] { 26 })
                ),
                CreateFakerPay
                (
                    position: 36,

                    fakerType: FakerType.RingThrowing,
                    price: 200,
                    message: "わなげの\u3000おみせに\u3000きたよ！",
                    new MasuAttributeLotteryDiceItem
                    (
                        new LotteryDiceModel(itemType: ItemType.Game, itemIds: new[] { 1 }),
                        new LotteryDiceModel(itemType: ItemType.Toy, itemIds: new[] { 2, 3, 4, 5 }),
                        new LotteryDiceModel(itemType: ItemType.Juice, itemIds: new[] { 6 })
                    )
                ),
                CreateShop3Button(position: 37),
                CreateBadMoveToEvent
                (
                    position: 38,

                    backPosition: 34,
                    backType: BackType.Toillet,
                    message: "トイレに\nいきたくなった。",
                    buttonMessage: "トイレに\u3000もどる"
                ),
                new MasuModel
                (
                    position: 39,
                    type: MasuType.Goal,
                    iconType: MasuIconType.Goal
                )
            }.ToDictionary(keySelector: it => it.Position);


        /// <summary>
        /// Plain square with the Nothing type and icon. No attributes are passed, so the params
        /// array is empty rather than null, and attribute lookups on it simply find nothing.
        /// </summary>
        private static MasuModel CreateNormal(int position) =>
            new MasuModel
            (
                position: position,
                type: MasuType.Nothing,
                iconType: MasuIconType.Nothing
            );

        /// <summary>
        /// Shop square that transits to the Shop3Button scene, with the Shop icon unless extras
        /// change it. Square 21 passes ForceIncludeOfferedItem and ForceStop, so it gets the Event
        /// icon and three attributes, with the transit first.
        /// </summary>
        private static MasuModel CreateShop3Button(int position, params IMasuAttribute[] additionalAttributes)
        {
            var iconType = GetMasuIconType(MasuIconType.Shop, additionalAttributes);

            return new MasuModel
            (
                position: position,
                type: MasuType.Shop,
                iconType: iconType,
                attributes: CreateAttributes
                (
                    additionalAttributes,
                    new MasuAttributeTransit(transitName: SceneName.Shop3Button)
                )
            );
        }

        /// <summary>
        /// Same as CreateShop3Button but transits to the Shop1Button scene. Its use at square 13
        /// adds MasuAttributeItem(26) and ForceStop. Item id 26 is the same id that squares 30 and
        /// 35 name in MasuAttributeConditionItem.
        /// </summary>
        private static MasuModel CreateShop1Button(int position, params IMasuAttribute[] additionalAttributes)
        {
            var iconType = GetMasuIconType(MasuIconType.Shop, additionalAttributes);

            return new MasuModel
            (
                position: position,
                type: MasuType.Shop,
                iconType: iconType,
                attributes: CreateAttributes
                (
                    additionalAttributes,
                    new MasuAttributeTransit(transitName: SceneName.Shop1Button)
                )
            );
        }

        /// <summary>
        /// Faker squares keep MasuType.Shop but default to the Lucky icon and transit to FakerFree,
        /// and no price attribute is added. In every dice attribute on this board, the three id
        /// arrays together cover 1 through 6 without overlap; square 7 splits them {1,2}, {3,4},
        /// {5,6}.
        /// </summary>
        private static MasuModel CreateFakerFree(
            int position,
            FakerType fakerType,
            string message,
            MasuAttributeLotteryDiceItem diceItem,
            params IMasuAttribute[] additionalAttributes)
        {
            var iconType = GetMasuIconType(MasuIconType.Lucky, additionalAttributes);

            return new MasuModel
            (
                position: position,
                type: MasuType.Shop,
                iconType: iconType,
                attributes: CreateAttributes
                (
                    additionalAttributes,
                    new MasuAttributeTransit(transitName: SceneName.FakerFree),
                    new MasuAttributeFakerType(fakerType),
                    new MasuAttributeMessage(message),
                    diceItem
                )
            );
        }

        /// <summary>
        /// As CreateFakerFree, but transits to FakerPay and adds MasuAttributeFakerPrice. Squares
        /// 19 and 22 pass a price of 100 and square 36 passes 200.
        /// </summary>
        private static MasuModel CreateFakerPay(
            int position,
            FakerType fakerType,
            int price,
            string message,
            MasuAttributeLotteryDiceItem diceItem,
            params IMasuAttribute[] additionalAttributes)
        {
            var iconType = GetMasuIconType(MasuIconType.Lucky, additionalAttributes);

            return new MasuModel
            (
                position: position,
                type: MasuType.Shop,
                iconType: iconType,
                attributes: CreateAttributes
                (
                    additionalAttributes,
                    new MasuAttributeTransit(transitName: SceneName.FakerPay),
                    new MasuAttributeFakerType(fakerType),
                    new MasuAttributeFakerPrice(price),
                    new MasuAttributeMessage(message),
                    diceItem
                )
            );
        }

        /// <summary>
        /// Attaches the Map_GoodMoney popup, the amount, and a coin count of money / 100 under
        /// integer division. So 200 gives 2 coins, 300 gives 3, and any amount below 100 would give
        /// 0. Square 29's ForceStop switches its icon from Good to Event.
        /// </summary>
        private static MasuModel CreateGoodMoneyEvent(int position, int money, string message, params IMasuAttribute[] additionalAttributes)
        {
            var iconType = GetMasuIconType(MasuIconType.Good, additionalAttributes);

            return new MasuModel
            (
                position: position,
                type: MasuType.Good,
                iconType: iconType,
                attributes: CreateAttributes
                (
                    additionalAttributes,
                    new MasuAttributePopup(sceneName: SceneName.Map_GoodMoney),
                    new MasuAttributeAdditionalMoney(money: money),
                    new MasuAttributeCoin(money / 100),
                    new MasuAttributeMessage(message)
                )
            );
        }

        /// <summary>
        /// The two overloads differ only in whether the square names a concrete item id
        /// (MasuAttributeItem) or an item type. The map's calls pass the named argument itemType,
        /// so they resolve to the ItemType overload below.
        /// </summary>
        private static MasuModel CreateGoodItemEvent(int position, int itemId, string message, params IMasuAttribute[] additionalAttributes)
        {
            var iconType = GetMasuIconType(MasuIconType.Good, additionalAttributes);

            return new MasuModel
            (
                position: position,
                type: MasuType.Good,
                iconType: iconType,
                attributes: CreateAttributes
                (
                    additionalAttributes,
                    new MasuAttributePopup(sceneName: SceneName.Map_GoodItem),
                    new MasuAttributeItem(itemId: itemId),
                    new MasuAttributeMessage(message)
                )
            );
        }

        /// <summary>
        /// Carries MasuAttributeItemType instead of an item id; the popup scene is Map_GoodItem in
        /// both overloads.
        /// </summary>
        private static MasuModel CreateGoodItemEvent(int position, ItemType itemType, string message, params IMasuAttribute[] additionalAttributes)
        {
            var iconType = GetMasuIconType(MasuIconType.Good, additionalAttributes);

            return new MasuModel
            (
                position: position,
                type: MasuType.Good,
                iconType: iconType,
                attributes: CreateAttributes
                (
                    additionalAttributes,
                    new MasuAttributePopup(sceneName: SceneName.Map_GoodItem),
                    new MasuAttributeItemType(itemType: itemType),
                    new MasuAttributeMessage(message)
                )
            );
        }

        /// <summary>
        /// Adds two MasuAttributeMessage entries: first the body text with no category argument,
        /// then the button label with MessageCategory.Back.
        /// GetAttribute&lt;MasuAttributeMessage&gt; returns only the first, so the label must be
        /// found through GetAttributes and its category. backPosition is a board key: square 6
        /// returns to 0 and square 38 returns to 34.
        /// </summary>
        private static MasuModel CreateBadMoveToEvent(
            int position,
            int backPosition,
            BackType backType,
            string message,
            string buttonMessage,
            params IMasuAttribute[] additionalAttributes)
        {
            var iconType = GetMasuIconType(MasuIconType.Bad, additionalAttributes);

            return new MasuModel
            (
                position: position,
                type: MasuType.Bad,
                iconType: iconType,
                attributes: CreateAttributes
                (
                    additionalAttributes,
                    new MasuAttributePopup(sceneName: SceneName.Map_BadBack),
                    new MasuAttributeMoveTo(position: backPosition, backType: backType),
                    new MasuAttributeMessage(message: message),
                    new MasuAttributeMessage(message: buttonMessage, category: MessageCategory.Back)
                )
            );
        }

        /// <summary>
        /// The rest length is fixed at 1 for every square built here; only restType and the message
        /// vary. Square 34 passes ChangeIcon(Toilet), so its icon is Toilet instead of Bad.
        /// </summary>
        private static MasuModel CreateBadRestEvent(int position, RestType restType, string message, params IMasuAttribute[] additionalAttributes)
        {
            var iconType = GetMasuIconType(MasuIconType.Bad, additionalAttributes);

            return new MasuModel
            (
                position: position,
                type: MasuType.Bad,
                iconType: iconType,
                attributes: CreateAttributes
                (
                    additionalAttributes,
                    new MasuAttributePopup(sceneName: SceneName.Map_BadRest),
                    new MasuAttributeMessage(message),
                    new MasuAttributeRest(rest: 1, restType: restType)
                )
            );
        }

        /// <summary>
        /// Mirrors the good money event, with a lost amount and money / 100 coins, so 100 gives 1
        /// and 200 gives 2. This helper's own list always includes a MasuAttributeConditionItem for
        /// item id 26.
        /// </summary>
        private static MasuModel CreateBadMoneyEvent(
            int position,
            int money,
            LostMoneyType lostMoneyType,
            string message,
            params IMasuAttribute[] additionalAttributes)
        {
            var iconType = GetMasuIconType(MasuIconType.Bad, additionalAttributes);

            return new MasuModel
            (
                position: position,
                type: MasuType.Bad,
                iconType: iconType,
                attributes: CreateAttributes
                (
                    additionalAttributes,
                    new MasuAttributePopup(sceneName: SceneName.Map_BadMoney),
                    new MasuAttributeMessage(message),
                    new MasuAttributeLostMoney(money: money, lostMoneyType: lostMoneyType),
                    new MasuAttributeCoin(coin: money / 100),
                    new MasuAttributeConditionItem(new []{26})
                )
            );
        }

        /// <summary>
        /// Attaches only the Map_BadItem popup and a message; no item id or item type is given to
        /// this square.
        /// </summary>
        private static MasuModel CreateBadItemEvent(int position, string message, params IMasuAttribute[] additionalAttributes)
        {
            var iconType = GetMasuIconType(MasuIconType.Bad, additionalAttributes);

            return new MasuModel
            (
                position: position,
                type: MasuType.Bad,
                iconType: iconType,
                attributes: CreateAttributes
                (
                    additionalAttributes,
                    new MasuAttributePopup(sceneName: SceneName.Map_BadItem),
                    new MasuAttributeMessage(message)
                )
            );
        }

        /// <summary>
        /// With no extras, the params array of base attributes is returned as is, with no copy.
        /// Otherwise the base attributes come first and the extras follow. Because GetAttribute
        /// returns the first match, a base attribute is found before an extra of the same type.
        /// </summary>
        private static IMasuAttribute[] CreateAttributes(
            IMasuAttribute[] additionalAttributes,
            params IMasuAttribute[] baseAttributes)
        {
            if (additionalAttributes.Length < 1)
            {
                return baseAttributes;
            }

            var attributes = new List<IMasuAttribute>();
            attributes.AddRange(baseAttributes);
            attributes.AddRange(additionalAttributes);

            return attributes.ToArray();
        }

        /// <summary>
        /// Only the caller's extras reach this method; a helper's own attributes never affect the
        /// icon. A MasuAttributeChangeIcon replaces the default, and if there are several, the
        /// first one wins. MasuAttributeForceStop is checked afterwards and forces Event over both.
        /// For example, square 34 carries only ChangeIcon(Toilet) and shows Toilet, while squares
        /// 7, 13, 21 and 29 carry ForceStop and show Event.
        /// </summary>
        private static MasuIconType GetMasuIconType(MasuIconType masuIconType, IMasuAttribute[] attributes)
        {
            // This check only skips the LINQ scans when there are no extras; an empty array would
            // give the same result without it.
            if (attributes.Length > 0)
            {
                if (attributes.Any(attribute => attribute is MasuAttributeChangeIcon))
                {
                    masuIconType = ((MasuAttributeChangeIcon) attributes
                        .Where(attribute => attribute is MasuAttributeChangeIcon)
                        .First())
                        .MasuIconType;
                }

                if (attributes.Any(attribute => attribute is MasuAttributeForceStop))
                {
                    masuIconType = MasuIconType.Event;
                }
            }

            return masuIconType;
        }
    }
}
