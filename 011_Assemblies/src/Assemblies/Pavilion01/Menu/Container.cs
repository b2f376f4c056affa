/*
 * Runs the Pavilion01 cake menu. Prepare preloads the menu voices, item sprites and season
 * background, and Perform logs a view and calls PhaseInit, which builds one Item per entry in the
 * menu model's itemMap. When an item is chosen, PhaseSelect drops the cake's earlier decoration
 * images, logs the choice, highlights the item and plays the customer and staff voices. It then
 * swaps this Container for the apple pie flow for Cake15, or for the Prepare flow for every other
 * type.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

using ZennoVik;
using static ZennoVik.Assemblies.Base;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Utilities;
using ZennoVik.Tweens;

namespace Assemblies.Pavilion01.Menu
{
    public class Container : ZennoVik.Assemblies.Core.Container
    {
        private static Container _instance = null;

        public bool selected
        {
            get
            {
                return _selected;
            }
        }
        /// <summary>
        /// Turned true by PhaseSelect and never reset in this class.
        /// </summary>
        private bool _selected = false;

        public static Container instance
        {
            get
            {
                return _instance;
            }
        }
        public override void Awake()
        {
            _instance = this;
        }

        public override void Prepare()
        {
            AddPrepareAudioItem("Pavilion01/Menu/VO_which_cake");
            // Voice names come from the customer and staff models; PhaseSelect builds them the
            // same way, which is what lets it find the preloaded clips.
            AddPrepareAudioItem("Pavilion01/Menu/VO_" + Models.Pavilion01.Customer.instance.CreateVoiceName("choice"));
            AddPrepareAudioItem("Pavilion01/Menu/VO_" + Models.Pavilion01.Staff.instance.CreateVoiceName("roger"));
            AddPrepareSpriteSheet("Pavilion01/Menu/Item01");
            AddPrepareRawImage("Pavilion01/Menu/{0}/background".Sprintf(Models.Pavilion01.Pavilion01.EVENT_SEASON));

            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            yield return StartCoroutine(base.Perform());

            FlurryManager.logEvent("View:Pavilion01:Menu");
            

            PhaseInit();
        }

        /// <summary>
        /// Adds a DebugButton for each implemented cake type that has no menu item. renderIndex
        /// counts only those buttons, so they stack without gaps: with implemented types A, B, C
        /// and only B in itemMap, A gets index 0 and C index 1.
        /// </summary>
        private void RenderDebugMenu()
        {
            int renderIndex = 0;

            foreach (Models.Pavilion01.Enumerates.CakeType type in Models.Pavilion01.Menu.implementedItemList)
            {
                if (!Models.Pavilion01.Menu.itemMap.ContainsKey(type))
                {
                    DebugButton debugButton = Instantiate<DebugButton>();
                    debugButton.rpIndex.Value = renderIndex++;
                    debugButton.rpCakeType.Value = type;
                }
            }
        }

        public void PhaseInit()
        {
            sequence
                .Init("Init")
                .Add(() =>
                {
                    // Escape asks to go back to the title from this Container.
                    Root.instance.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, Root.instance.confirmBackToTitle<Container>);
                    Instantiate<Common.ButtonPause>().parent = this;
                    Instantiate<Background>();
                    foreach (KeyValuePair<Models.Pavilion01.Enumerates.CakeType, Models.Pavilion01.Menu.Item> pair in Models.Pavilion01.Menu.itemMap)
                    {
                        Item item = Instantiate<Item>();
                        item.menuItem = pair.Value;
                    }

                    // Marked performed as soon as the items exist, before the opening sound and
                    // voice have played.
                    performed = true;
                })
                .PlaySE("Pavilion01/Menu/SE_menu_open", 1f)
                .PlayVoice("Pavilion01/Menu/VO_which_cake")
                .Run();
        }

        public void PhaseSelect(Item selectedItem)
        {
            _selected = true;

            // The list is emptied when present and then released either way, so the next flow
            // starts with null decorations.
            if (Models.Pavilion01.Cake.instance.decorationImages != null)
            {
                Models.Pavilion01.Cake.instance.decorationImages.Clear();
            }
            Models.Pavilion01.Cake.instance.decorationImages = null;

            // Logs the cake type held by the Cake model at this moment.
            Firebase.Analytics.FirebaseAnalytics.LogEvent(Firebase.Analytics.FirebaseAnalytics.EventSelectContent,
                new Firebase.Analytics.Parameter("pavilion", "cakeshop"),
                new Firebase.Analytics.Parameter("screen", "menu"),
                new Firebase.Analytics.Parameter("item", Models.Pavilion01.Cake.instance.cakeType.ToString()));

            sequence
            .Init("Select")
            .Add(() =>
            {
            })
            .Add(() =>
            {
                Instantiate<Overlay>();
                Instantiate<Outline>();
                selectedItem.Forcus();
            })
            .PlaySE("Pavilion01/Menu/SE_cake_choice")
            .Wait(0.5f)
            .PlayVoice("Pavilion01/Menu/VO_" + Models.Pavilion01.Customer.instance.CreateVoiceName("choice"), 1f)
            .PlayVoice("Pavilion01/Menu/VO_" + Models.Pavilion01.Staff.instance.CreateVoiceName("roger"), .5f)
            .Add(() =>
            {
                // Same rule as DebugButton: Cake15 goes to ApplePie01, all other types to Prepare.
                if (selectedItem.menuItem.type == Models.Pavilion01.Enumerates.CakeType.Cake15)
                {
                    Root.instance.ToggleContainer<Pavilion01.ApplePie01.Container, Container>();
                }
                else {
                    Root.instance.ToggleContainer<Pavilion01.Prepare.Container, Container>();
                }
            })
            .Run();
        }
    }
}
