/*
 * Drives the menu screen and keeps its data on disk. The static side gets a menu description as
 * JSON, either from a remote API or from a bundled per-platform file in StreamingAssets. It
 * downloads every image the JSON lists into a folder named after the menu id under the persistent
 * data path, then saves the JSON and stores that id and a timestamp in PlayerPrefs. CanRender
 * later checks that the saved JSON and all its images are present. Once Perform runs, the instance
 * side builds the scene, loads the saved items into a seven-slot window that Move slides left or
 * right with wrap-around, and adds a popup banner when banner data arrives. Static ids for the
 * menu being fetched and the menu being shown stop CleanUp from deleting folders that are still in
 * use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Firebase.Analytics;
using ZennoVik.Assemblies.Core;
using ZennoVik.Libraries;
using ZennoVik.Models.UI;
using ZennoVik.Settings;
using ZennoVik.Utilities;
using static ZennoVik.Utilities.Sequence;
using static ZennoVik.Utilities.UI;
using MiniJSON;
using PreviewLabs;
using UniqueModule;
using UniqueModule.Base;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;
using Object = UnityEngine.Object;
using PlayerPrefs = PreviewLabs.PlayerPrefs;
using IO = ZennoVik.Utilities.IO;
using Path = ZennoVik.Utilities.IO.Path;
using UnityModule;
using Application = UnityEngine.Application;

// ReSharper disable once CheckNamespace
namespace ZennoVik.UI.Menu
{
    /// <summary>
    /// The last container to run Awake is the one returned by instance. Move and the popup methods
    /// use fields that Perform assigns, so they rely on Perform having run first.
    /// </summary>
    public class Container : Assemblies.Core.Container
    {
        private struct BackgroudWorkerArgument_Read
        {
            public string path;
            public OnCompleteReadImage onCompleteReadImage;
        }

        private struct BackgroudWorkerArgument_Write
        {
            public byte[] data;
            public string sourcePath;
            public string destinationPath;
            public OnCompleteWriteImage onCompleteWriteImage;
        }

        private struct BackgroundWorkerResult_Read
        {
            public byte[] data;
            public OnCompleteReadImage onCompleteReadImage;
        }

        private struct BackgroundWorkerResult_Write
        {
            public string path;
            public OnCompleteWriteImage onCompleteWriteImage;
        }

        /// <summary>
        /// Records how the menu was opened. While it is Unknown, the readiness check added in
        /// Prepare fails. Direct makes Perform stop before the connection check and the popup
        /// sequence.
        /// </summary>
        public enum LaunchType
        {
            Unknown,
            Normal,
            Direct
        }

        public delegate void OnCloseMenu();

        public delegate void OnCompleteReadImage(byte[] data);

        public delegate void OnCompleteRetrieve(bool result);

        public delegate void OnCompleteWriteImage(string path);

        public delegate void OnStartPavilion(string pavilionName);

        private static Container _instance;

        public LaunchType CurrentLaunchType = LaunchType.Unknown;
        /// <summary>
        /// Id of the menu whose images are being downloaded, or -1. It is set when a retrieve finds
        /// new or updated data and reset after the JSON is saved, so CleanUp leaves that folder
        /// alone while files are still arriving.
        /// </summary>
        private static int _retrievingApplicationMenuId = -1;
        /// <summary>
        /// Id of the menu whose items Load built, or -1. OnDestroy and Clear reset it. While it is
        /// set, CleanUp keeps that menu's folder.
        /// </summary>
        private static int _displayingApplicationMenuId = -1;
        public Background background;
        public Field field;
        public Advertise advertise;
        public Character character;
        public ItemMovieBackground itemMovieBackground;
        private OnCloseMenu _onHideMenu;
        private OnStartPavilion _onStartPavilion;
        /// <summary>
        /// Index into itemDataList of the item in the centre slot.
        /// </summary>
        private int _currentIndex = 0;

        private ButtonShowPopup buttonShowPopup;

        public const float MOVE_DURATION = 0.25f;

        /// <summary>
        /// Number of clouds created up front in Perform. GenerateRandomCloud adds more later.
        /// </summary>
        private const int CLOUD_COUNT = 4;
        private const int MAX_PARALELL_DOWNLOAD_COUNT = 3;
        /// <summary>
        /// Both image loaders retry only when the texture comes back null, up to this many times,
        /// waiting DELAY_SECOND_FOR_RETRY_TO_LOAD_IMAGE_TO_TEXTURE seconds between tries.
        /// </summary>
        private const int RETRY_COUNT_FOR_LOAD_IMAGE_TO_TEXTURE = 5;
        private const double DELAY_SECOND_FOR_RETRY_TO_LOAD_IMAGE_TO_TEXTURE = 0.01;

        private const string BASE_DIRECTORY_PATH = "ZennoVikMenu";
        /// <summary>
        /// {0:D10} pads the id to ten digits, and every caller passes the URL's file name without
        /// extension as {1}. For example, menu id 42 and a URL ending in banner.png give
        /// 0000000042/image/banner.
        /// </summary>
        private const string IMAGE_FILE_PATH = "{0:D10}/image/{1}";
        /// <summary>
        /// The platform name fills {0}, giving data_android.json or data_ios.json.
        /// </summary>
        private const string JSON_FILE_PATH_FOR_FIRST_TIME = "0000000000/data_{0}.json";
        private const string JSON_FILE_PATH = "{0:D10}/data.json";

        /// <summary>
        /// Sent to the API as last_retrieve_timestamp. It is 0 before the first successful retrieve
        /// and after Clear.
        /// </summary>
        private const string PPKEY_LAST_RETRIEVE_TIMESTAMP = "ZennoVikMenu_LastRetrieve_Timestamp";
        /// <summary>
        /// -1 means no menu has been completely stored. A value of 0 or more is written only after
        /// every image of that menu succeeded and its JSON was saved. Clear resets it to -1.
        /// </summary>
        private const string PPKEY_LAST_RETRIEVE_APPLICATION_MENU_ID = "ZennoVikMenu_LastRetrieve_ApplicationMenuID";

        /// <summary>
        /// Item data in JSON order, filled by Load. Every index used by RenderItems, Move and
        /// AppendItem is wrapped to stay inside its count.
        /// </summary>
        private List<Item.Data> itemDataList = new List<Item.Data>();
        /// <summary>
        /// Items on screen in slot order, first at -3 and last at +3. After RenderItems it holds
        /// seven items, and each Move adds one at the side it moves toward and removes one from the
        /// other end.
        /// </summary>
        private LinkedList<Item> itemList = new LinkedList<Item>();
        private Popup popup;

        public int currentIndex
        {
            get => _currentIndex;
            set
            {
                // Each real change is copied into the shared Menu model's startIndex, so a later
                // RenderItems begins at the same item.
                if (_currentIndex == value) return;
                _currentIndex = value;
                ZennoVik.Libraries.SingletonMonoBehaviour<ZennoVik.Models.UI.Menu>.instance.startIndex = value;
            }
        }

        public static Container instance => _instance;

        public OnCloseMenu onCloseMenu
        {
            get => _onHideMenu;
            set
            {
                if (_onHideMenu == value)
                {
                    return;
                }

                _onHideMenu = value;
            }
        }

        public OnStartPavilion onStartPavilion
        {
            get => _onStartPavilion;
            set
            {
                if (_onStartPavilion == value)
                {
                    return;
                }

                _onStartPavilion = value;
            }
        }

        public override void Awake()
        {
            _instance = this;
        }

        /// <summary>
        /// The added check returns false while no menu id is stored or the launch type is still
        /// Unknown. Only when both are set does it start loading the popup banners for the menu
        /// place and return true.
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();

            onPrepareDelegateList.Add(() =>
            {
                if (PlayerPrefs.GetInt(PPKEY_LAST_RETRIEVE_APPLICATION_MENU_ID, -1) < 0)
                {
                    return false;
                }

                if (CurrentLaunchType == LaunchType.Unknown)
                {
                    return false;
                }
                
                PopupModelBanners.Load(PlaceCode.Menu);
                return true;
            });
        }

        public override IEnumerator Perform()
        {
            // The base Perform runs to completion before any component of this screen is created.
            yield return StartCoroutine(base.Perform());
            
            UnityModule.SingletonMonoBehaviour<Firebase.Utility.LifecycleHandler>.Instance.SetCurrentPavilionAndScreen("top", "menu");
            // Logs the menu screen view to analytics, with the same pavilion and screen names that
            // the lifecycle handler was just given.
            FirebaseAnalytics.LogEvent("show", new Parameter("pavilion", "top"), new Parameter("screen", "menu"));

            // コンポーネント入れ込み
            background = this.Instantiate<Background>();
            field = this.Instantiate<Field>();
            this.Instantiate<ButtonBack>();
            this.Instantiate<ButtonMoveLeft>();
            this.Instantiate<ButtonMoveRight>();
            advertise = this.Instantiate<Advertise>();
            character = this.Instantiate<Character>();
            this.Instantiate<SwipeArea>();

            // クラウド生成
            Cloud.ShufflePositionList();
            // Creates the four starting clouds with indexes 0 to 3 and the BeforeRender type,
            // after the cloud position list has been shuffled.
            for (int i = 0; i < CLOUD_COUNT; i++)
            {
                var cloud = this.Instantiate<Cloud>();
                cloud.index = i;
                cloud.generateType = Cloud.GenerateType.BeforeRender;
            }

            // Starts the sequence that keeps adding clouds after the first render.
            GenerateRandomCloud();

            // Items are built only when CanRender passes. With no stored menu, the screen shows no
            // items.
            Load();

            position = Vector2.zero;

            // Escape goes to TapBackKey, which closes a showing popup.
            Root.currentRoot.keyEventManager.RegisterKeyUpEventHandler(this, KeyCode.Escape, TapBackKey);

            // A Direct launch skips the popup banner entirely.
            if (CurrentLaunchType == LaunchType.Direct)
            {
                yield break;
            }
            
            // Offline, the popup sequence is not started, so no popup button or popup is created.
            if (!HTTP.isConnected)
            {
                yield break;
            }

            // Waits until the banners started in Prepare report Loaded, then decides whether to
            // offer a popup.
            sequence
                .InitOrLoad("ShowPopup")
                .WaitForResult(() => PopupModelBanners.Loaded)
                .Add(() =>
                {
                    // Resets the flag so that a later visit waits for a fresh load.
                    PopupModelBanners.Loaded = false;

                    // With no banner data, only the review prompt is shown and neither
                    // buttonShowPopup nor popup is created. ShowPopup and HidePopup need both of
                    // them.
                    if (PopupModelBanners.Instance == null)
                    {
                        Utilities.UI.Review.Show();
                        return;
                    }

                    // A banner that has already been shown also triggers the review prompt, but
                    // the popup button and popup are still created.
                    if (PopupModelBanners.Instance.IsShownPopupBanner())
                    {
                        Utilities.UI.Review.Show();
                    }

                    buttonShowPopup = this.Instantiate<ButtonShowPopup>();
                    popup = this.Instantiate<Popup>();
                })
                .Run();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // Clearing the displaying id lets a later CleanUp delete this menu's folder once it is
            // no longer the stored one.
            _displayingApplicationMenuId = -1;
        }

        /// <summary>
        /// An argument of -1 means "use the stored id". Any other negative id fails. For example,
        /// with nothing stored, -1 reads the default -1 and the result is false. Otherwise the
        /// result is whatever ExistsAllFiles finds on disk.
        /// </summary>
        public static bool CanRender(int applicationMenuId = -1)
        {
            if (applicationMenuId == -1)
            {
                applicationMenuId = PlayerPrefs.GetInt(PPKEY_LAST_RETRIEVE_APPLICATION_MENU_ID, -1);
            }

            if (applicationMenuId < 0)
            {
                return false;
            }

            return ExistsAllFiles(applicationMenuId);
        }

        /// <summary>
        /// Requires the saved JSON to exist, be non-empty and parse to a dictionary. Every listed
        /// item must also have its banner and both building images on disk, plus its movie image
        /// when a movie URL is given. The first missing piece is logged and gives false. A JSON
        /// whose item list is missing or null passes.
        /// </summary>
        private static bool ExistsAllFiles(int applicationMenuId)
        {
            if (!File.Exists(CreateJSONFilePath(applicationMenuId)))
            {
                Debug.LogErrorFormat("JSON file doest not exists. [{0}]", CreateJSONFilePath(applicationMenuId));
                return false;
            }

            string jsonText = File.ReadAllText(CreateJSONFilePath(applicationMenuId));
            if (string.IsNullOrEmpty(jsonText))
            {
                Debug.LogError("JSON file is empty.");
                return false;
            }

            IDictionary jsonDictionary = (IDictionary) Json.Deserialize(jsonText);
            if (jsonDictionary == null)
            {
                Debug.LogError("Invalid JSON format.");
                return false;
            }

            IList jsonList = (IList) jsonDictionary["application_menu_item_list"];

            if (jsonList != null)
            {
                var count = 0;
                foreach (object _item in jsonList)
                {
                    // count++ numbers the items by their position in the JSON list.
                    var item = new Item.Data(applicationMenuId, (IDictionary) _item, count++);
                    if (!File.Exists(CreateImageFilePath(applicationMenuId, item.URLImageBanner)))
                    {
                        Debug.LogErrorFormat("File does not exists.: [{0}]",
                            CreateImageFilePath(applicationMenuId, item.URLImageBanner));
                        return false;
                    }

                    if (!File.Exists(CreateImageFilePath(applicationMenuId, item.URLImageBuilding1)))
                    {
                        Debug.LogErrorFormat("File does not exists.: [{0}]",
                            CreateImageFilePath(applicationMenuId, item.URLImageBuilding1));
                        return false;
                    }

                    if (!File.Exists(CreateImageFilePath(applicationMenuId, item.URLImageBuilding2)))
                    {
                        Debug.LogErrorFormat("File does not exists.: [{0}]",
                            CreateImageFilePath(applicationMenuId, item.URLImageBuilding2));
                        return false;
                    }

                    // The movie image is optional. It is checked only when the item names one.
                    if (!string.IsNullOrEmpty(item.URLImageMovie) &&
                        !File.Exists(CreateImageFilePath(applicationMenuId, item.URLImageMovie)))
                    {
                        Debug.LogErrorFormat("File does not exists.: [{0}]",
                            CreateImageFilePath(applicationMenuId, item.URLImageMovie));
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Emits true once when a menu is ready to render, or an error. Offline, it only reports
        /// whether a menu id is already stored. Online, it fetches the menu JSON, passes it to
        /// RetrieveFromJSONAsObservable, and then requires CanRender to pass.
        /// </summary>
        public static IObservable<bool> RetrieveFromRemoteAPI()
        {
            if (!HTTP.isConnected)
            {
                // A ReplaySubject keeps the value, so a subscriber that arrives after OnNext still
                // receives it.
                var subject = new ReplaySubject<bool>();
                subject.OnNext(PlayerPrefs.GetInt(PPKEY_LAST_RETRIEVE_APPLICATION_MENU_ID, -1) >= 0);
                subject.OnCompleted();
                return subject.AsObservable();
            }

            return Observable.Create<bool>(observer =>
            {
                // Protocol, host and path come from I18N strings, with defaults. Debug builds
                // default to http and the stage host.
                var path = string.Format("{0}://{1}{2}",
                    I18N.GetString("api_protocol", Debug.isDebugBuild ? "http" : "https"),
                    I18N.GetString("api_hostname", Debug.isDebugBuild ? "api.stage.app-menu.example" : "api.app-menu.example"),
                    I18N.GetString("api_path_get_application_menu", "/ja_JP/common/get/application/menu"));

                // Sends the application id with the last stored timestamp and menu id. The
                // response's is_newly and is_updated flags then decide whether anything gets
                // downloaded.
                var appendFields = new Dictionary<string, object>();
                appendFields.Add("application_id", SettingAbstract<ZennoVikSetting>.instance.ksApplicationId.ToString());
                appendFields.Add("last_retrieve_timestamp",
                    PlayerPrefs.GetInt(PPKEY_LAST_RETRIEVE_TIMESTAMP, 0).ToString());
                appendFields.Add("last_retrieve_application_menu_id",
                    PlayerPrefs.GetInt(PPKEY_LAST_RETRIEVE_APPLICATION_MENU_ID, -1).ToString());

                return ObservableHTTP.Get(path, appendFields).Subscribe(responseText =>
                {
                    // The inner observable's value is ignored. Only its error or completion
                    // matters here.
                    RetrieveFromJSONAsObservable(RetrieveTarget.RemoteAPI, responseText).Subscribe(_ => { },
                        e => { observer.OnError(e); }, () =>
                        {
                            // The completion runs even when nothing new was downloaded. An
                            // unchanged response therefore succeeds only if the stored menu is
                            // complete on disk.
                            if (!CanRender())
                            {
                                //　masteDataにはあったけど、実際にファイルのダウンロードに失敗して、キャンセル
                                observer.OnError(new Exception("Failure to retrieve from Remote API."));
                            }
                            else
                            {
                                observer.OnNext(true);
                                observer.OnCompleted();
                                Debug.Log("Complete retrieve from Remote API.");
                            }
                        });
                }, e =>
                {
                    // 処理の終了
                    observer.OnError(e);
                });
            });
        }

        /// <summary>
        /// Does nothing and emits true when a menu can already be rendered. Otherwise it reads the
        /// bundled JSON for this platform through the same HTTP helper and stores its images the
        /// same way the remote path does.
        /// </summary>
        public static IObservable<bool> RetrieveFromStreamingAssets()
        {
            if (CanRender())
            {
                var subject = new ReplaySubject<bool>();
                subject.OnNext(true);
                subject.OnCompleted();
                return subject.AsObservable();
            }

            return Observable.Create<bool>(observer =>
            {
                // Any platform other than Android uses the ios file.
                var platform = Application.platform == RuntimePlatform.Android ? "android" : "ios";
                var path = Path.CombineAll(Application.streamingAssetsPath, BASE_DIRECTORY_PATH,
                    string.Format(JSON_FILE_PATH_FOR_FIRST_TIME, platform));

                if (!path.Contains("://"))
                {
                    path = string.Format("file://{0}", path);
                }

                return ObservableHTTP.Get(path).Subscribe(jsonText =>
                {
                    RetrieveFromJSONAsObservable(RetrieveTarget.StreamingAssets, jsonText).Subscribe(_ => { },
                        e => { observer.OnError(e); }, () =>
                        {
                            if (!CanRender())
                            {
                                // jsonにはあったけど、実際にファイルのダウンロードに失敗して、キャンセル
                                observer.OnError(new Exception("Failure to retrieve from StreamingAssets."));
                            }
                            else
                            {
                                observer.OnNext(true);
                                observer.OnCompleted();
                                Debug.Log("Complete retrieve from StreamingAssets.");
                            }
                        });
                });
            });
        }
        /// <summary>
        /// Deletes every menu folder except the stored menu, the menu being retrieved and the menu
        /// being displayed.
        /// </summary>
        public static void CleanUp()
        {
            var directoryInfo = new DirectoryInfo(Path.CombineAll(Application.persistentDataPath, BASE_DIRECTORY_PATH));
            // Before any menu has been stored there is no folder, and nothing to clean.
            if (!directoryInfo.Exists) return;
            foreach (DirectoryInfo subDirectoryInfo in directoryInfo.GetDirectories())
            {
                var applicationMenuId = 0;
                // A name such as 0000000042 parses to 42. A non-numeric name becomes 0.
                int.TryParse(subDirectoryInfo.Name, out applicationMenuId);

                // 「リソースデータIDが保存されていてかつ、そのIDと保存されているリソースデータIDが同じ」とか「記事取得中のIDがあって、取得記事と同じである」か「記事表示中のIDが存在していて、表示記事と同じである」以外は
                if ((PlayerPrefs.GetInt(PPKEY_LAST_RETRIEVE_APPLICATION_MENU_ID, -1) >= 0 &&
                     applicationMenuId == PlayerPrefs.GetInt(PPKEY_LAST_RETRIEVE_APPLICATION_MENU_ID))
                    || (_retrievingApplicationMenuId >= 0 && applicationMenuId == _retrievingApplicationMenuId)
                    || (_displayingApplicationMenuId >= 0 && applicationMenuId == _displayingApplicationMenuId))
                {
                    // For example, with stored id 42 and displaying id 41, folders 0000000042 and
                    // 0000000041 are kept and every other folder is deleted.
                    continue;
                }

                Debug.LogFormat("Delete directory: {0}", subDirectoryInfo.FullName);
                IO.Directory.DeleteRecursive(subDirectoryInfo.FullName);
            }
        }

        /// <summary>
        /// Wipes the whole menu folder and resets both PlayerPrefs keys and both static ids. After
        /// this, CanRender is false until a retrieve completes again.
        /// </summary>
        public static void Clear()
        {
            IO.Directory.DeleteRecursive(Path.CombineAll(Application.persistentDataPath, BASE_DIRECTORY_PATH));

            PlayerPrefs.SetInt(PPKEY_LAST_RETRIEVE_TIMESTAMP, 0);
            PlayerPrefs.SetInt(PPKEY_LAST_RETRIEVE_APPLICATION_MENU_ID, -1);
            PlayerPrefs.Flush();

            _retrievingApplicationMenuId = -1;
            _displayingApplicationMenuId = -1;
        }

        private delegate IObservable<Unit> RetrieveImageDelegate(string url, int applicationMenuId);

        /// <summary>
        /// Chooses where RetrieveFromJSONAsObservable takes images from: a remote URL or the
        /// bundled StreamingAssets copies.
        /// </summary>
        private enum RetrieveTarget
        {
            RemoteAPI = 1,
            StreamingAssets = 0x02
        }

        /// <summary>
        /// If neither is_newly nor is_updated is set, it completes with a single Unit and saves
        /// nothing. Both flags must be JSON booleans for the casts to succeed. Otherwise it
        /// downloads every image of the new menu and, only if all succeed, saves the JSON and
        /// records the id and timestamp.
        /// </summary>
        private static IObservable<Unit> RetrieveFromJSONAsObservable(RetrieveTarget retrieveTarget, string jsonText)
        {
            IDictionary jsonDictionary = (IDictionary) Json.Deserialize(jsonText);
            if (!(bool) jsonDictionary["is_newly"] && !(bool) jsonDictionary["is_updated"])
            {
                return Observable.Return(Unit.Default);
            }

            // A new or updated menu starts from its first item.
            ZennoVik.Libraries.SingletonMonoBehaviour<ZennoVik.Models.UI.Menu>.instance.startIndex = 0;

            // The JSON parser returns integers as long, so the value is unboxed as long before it
            // is narrowed to int.
            var applicationMenuId = (int) ((long) jsonDictionary["application_menu_id"]);
            IList jsonList = (IList) jsonDictionary["application_menu_item_list"];

            _retrievingApplicationMenuId = applicationMenuId;

            var retrieveImageDelegate = default(RetrieveImageDelegate);
            switch (retrieveTarget)
            {
                case RetrieveTarget.RemoteAPI:
                    retrieveImageDelegate = RetrieveImageFromRemoteURLAsObservable;
                    break;

                case RetrieveTarget.StreamingAssets:
                    retrieveImageDelegate = RetrieveImageFromStreamingAssetsAsObservable;
                    break;
            }

            var observableList = new List<IObservable<Unit>>();
            if (jsonList != null)
            {
                var count = 0;
                foreach (object _item in jsonList)
                {
                    // Only this Item.Data's image URLs are used. The target folder comes from the
                    // applicationMenuId passed to each retrieve call.
                    var item = new Item.Data(0, (IDictionary) _item, count++);
                    // Each delegate call checks for an existing file and creates the folder right
                    // away. The download itself starts only when RetrieveImageCoroutine
                    // subscribes.
                    observableList.Add(retrieveImageDelegate(item.URLImageBanner, applicationMenuId));
                    observableList.Add(retrieveImageDelegate(item.URLImageBuilding1, applicationMenuId));
                    observableList.Add(retrieveImageDelegate(item.URLImageBuilding2, applicationMenuId));
                    if (!string.IsNullOrEmpty(item.URLImageMovie))
                    {
                        observableList.Add(retrieveImageDelegate(item.URLImageMovie, applicationMenuId));
                    }
                }
            }

            // The coroutine runs on subscription and sends OnNext only when every image succeeded.
            // Because of that, Select, which saves and records the menu, runs only on full
            // success. On failure, the previously stored id stays.
            return Observable.FromCoroutine<Unit>(
                observer => RetrieveImageCoroutine(observer, observableList)).Select(a =>
            {
                SaveJSONFile(applicationMenuId, jsonText);

                PlayerPrefs.SetInt(PPKEY_LAST_RETRIEVE_TIMESTAMP, ZennoVik.Utilities.DateTime.currentTimestamp);
                PlayerPrefs.SetInt(PPKEY_LAST_RETRIEVE_APPLICATION_MENU_ID, applicationMenuId);
                PlayerPrefs.Flush();

                // Clears the retrieving id only after the new id is stored, so the folder stays
                // protected from CleanUp throughout.
                _retrievingApplicationMenuId = -1;
                return a;
            });
        }

        /// <summary>
        /// Subscribes to the image observables with a cap on how many run at once. It then waits
        /// until each one has errored or completed. It reports success only if every observable
        /// emitted a value. For example, with 10 observables where one fails after its retries,
        /// countComplete reaches 10 and countSucceed 9, so the observer gets an error.
        /// </summary>
        private static IEnumerator RetrieveImageCoroutine(IObserver<Unit> observer,
            List<IObservable<Unit>> observableList)
        {
            var countProcessing = 0;
            var countSucceed = 0;
            var countComplete = 0;

            foreach (IObservable<Unit> observable in observableList)
            {
                // At most five downloads are subscribed at once. Each slot is released in the
                // completion or error callback.
                while (countProcessing >= 5)
                {
                    yield return null;
                }

                countProcessing++;
                // A value counts as a success, but the slot is released only on error or
                // completion.
                observable.Subscribe(_ => { countSucceed++; }, e =>
                {
                    Debug.LogException(e);
                    countComplete++;
                    countProcessing--;
                }, () =>
                {
                    countComplete++;
                    countProcessing--;
                });
            }

            while (observableList.Count != countComplete)
            {
                yield return null;
            }

            // Each image observable emits exactly one Unit on success, so equal counts mean every
            // file is in place.
            if (observableList.Count != countSucceed)
            {
                observer.OnError(new Exception("Failure to retrieve some file(s)."));
            }
            else
            {
                observer.OnNext(Unit.Default);
            }

            observer.OnCompleted();
        }

        /// <summary>
        /// Stores the image under this menu's folder, named after the URL's file name without
        /// extension, and skips it if that file already exists. The folder is created before
        /// returning, so the later write has a place to go.
        /// </summary>
        private static IObservable<Unit> RetrieveImageFromRemoteURLAsObservable(string url, int applicationMenuId)
        {
            // ローカルに存在しているなら取得しない
            string path = Path.CombineAll(Application.persistentDataPath, BASE_DIRECTORY_PATH,
                string.Format(IMAGE_FILE_PATH, applicationMenuId, System.IO.Path.GetFileNameWithoutExtension(url)));
            if (File.Exists(path))
            {
                return Observable.Return(Unit.Default);
            }

            if (!Directory.Exists(System.IO.Path.GetDirectoryName(path)))
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            }

            return RetrieveImageAsObservable(url, path);
        }

        /// <summary>
        /// Copies a bundled image into the persistent folder. The source keeps its extension while
        /// the destination drops it. For example, id 0 and banner.png read
        /// ZennoVikMenu/0000000000/image/banner.png from streaming assets and write
        /// .../0000000000/image/banner.
        /// </summary>
        private static IObservable<Unit> RetrieveImageFromStreamingAssetsAsObservable(string url,
            int applicationMenuId = 0)
        {
            // ローカルに存在しているなら取得しない
            string destinationPath = Path.CombineAll(Application.persistentDataPath, BASE_DIRECTORY_PATH,
                string.Format(IMAGE_FILE_PATH, applicationMenuId, System.IO.Path.GetFileNameWithoutExtension(url)));
            if (File.Exists(destinationPath))
            {
                return Observable.Return(Unit.Default);
            }

            if (!Directory.Exists(System.IO.Path.GetDirectoryName(destinationPath)))
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(destinationPath));
            }

            string sourcePath = Path.CombineAll(Application.streamingAssetsPath, BASE_DIRECTORY_PATH,
                string.Format(IMAGE_FILE_PATH, applicationMenuId, System.IO.Path.GetFileName(url)));
            if (!sourcePath.Contains("://"))
            {
                sourcePath = string.Format("file://{0}", sourcePath);
            }

            return RetrieveImageAsObservable(sourcePath, destinationPath);
        }

        /// <summary>
        /// ReturnUnit with SelectMany delays the request until subscription. Because of that, each
        /// retry from OnErrorRetry starts a fresh request. A null texture throws
        /// ArgumentNullException and is retried. Other errors go straight to the subscriber. The
        /// texture is re-encoded as PNG, so the saved file is PNG whatever the source format.
        /// </summary>
        private static IObservable<Unit> RetrieveImageAsObservable(string url, string destinationPath)
        {
            return Observable
                .ReturnUnit()
                .SelectMany(_ => ObservableUnityWebRequest.GetTexture(url))
                .Select(texture =>
                {
                    if (texture == null)
                    {
                        throw new ArgumentNullException("texture", "Failure to load Texture2D");
                    }

                    File.WriteAllBytes(destinationPath, texture.EncodeToPNG());
                    return Unit.Default;
                })
                .OnErrorRetry<Unit, ArgumentNullException>(e => { }, RETRY_COUNT_FOR_LOAD_IMAGE_TO_TEXTURE,
                    TimeSpan.FromSeconds(DELAY_SECOND_FOR_RETRY_TO_LOAD_IMAGE_TO_TEXTURE));
        }

        /// <summary>
        /// Writes the JSON only if no file exists yet for this id, so the first saved copy for an
        /// id is kept.
        /// </summary>
        private static void SaveJSONFile(int applicationMenuId, string jsonText)
        {
            string path = Path.CombineAll(Application.persistentDataPath, BASE_DIRECTORY_PATH,
                string.Format(JSON_FILE_PATH, applicationMenuId));

            // ローカルに存在しているなら保存しない
            if (!File.Exists(path))
            {
                if (!Directory.Exists(System.IO.Path.GetDirectoryName(path)))
                {
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                }

                File.WriteAllText(path, jsonText);
            }
        }

        private static string CreateJSONFilePath(int applicationMenuId)
        {
            return Path.CombineAll(Application.persistentDataPath, BASE_DIRECTORY_PATH,
                string.Format(JSON_FILE_PATH, applicationMenuId));
        }

        /// <summary>
        /// Must give the same path the retrieve methods write to, because ExistsAllFiles uses it to
        /// decide whether a menu is complete.
        /// </summary>
        private static string CreateImageFilePath(int applicationMenuId, string baseURL)
        {
            return Path.CombineAll(Application.persistentDataPath, BASE_DIRECTORY_PATH,
                string.Format(IMAGE_FILE_PATH, applicationMenuId, System.IO.Path.GetFileNameWithoutExtension(baseURL)));
        }
        
        /// <summary>
        /// Reads the JSON of the stored menu and appends one Item.Data per listed item, numbered in
        /// order. It then builds the item window and finally runs CleanUp, so older menu folders
        /// are removed only once this menu is displayed.
        /// </summary>
        public void Load()
        {
            if (!CanRender())
            {
                return;
            }

            // GetInt without a default is fine here because CanRender has already confirmed a
            // stored id of 0 or more.
            string path = Path.CombineAll(Application.persistentDataPath, BASE_DIRECTORY_PATH,
                string.Format(JSON_FILE_PATH, PlayerPrefs.GetInt(PPKEY_LAST_RETRIEVE_APPLICATION_MENU_ID)));
            string jsonText = File.ReadAllText(path);
            IDictionary jsonDictionary = (IDictionary) Json.Deserialize(jsonText);
            IList jsonList = (IList) jsonDictionary["application_menu_item_list"];

            if (jsonList != null)
            {
                var counter = 0;
                var applicationMenuId = (int) ((long) jsonDictionary["application_menu_id"]);
                // Marks this menu as displayed so that the CleanUp call below keeps its folder.
                _displayingApplicationMenuId = applicationMenuId;

                foreach (object _item in jsonList)
                {
                    itemDataList.Add(new Item.Data(applicationMenuId, (IDictionary) _item, counter++));
                }

                RenderItems();

                CleanUp();
            }
        }

        /// <summary>
        /// Starts the window at the Menu model's startIndex. It returns early on an empty list,
        /// which also avoids a modulo by zero below.
        /// </summary>
        public void RenderItems()
        {
            var startIndex = ZennoVik.Libraries.SingletonMonoBehaviour<ZennoVik.Models.UI.Menu>.instance.startIndex;

            if (itemDataList.Count == 0)
            {
                return;
            }

            // Builds seven items at relative positions -3 to +3 around startIndex. Each index
            // wraps around the list, for example with 10 items and startIndex 0, i = 0 gives -3,
            // which becomes 7.
            for (var i = 0; i < 7; i++)
            {
                var index = i + ZennoVik.Libraries.SingletonMonoBehaviour<ZennoVik.Models.UI.Menu>.instance.startIndex - 3;

                // The double modulo handles both directions. For example, with 10 items and
                // startIndex 9, i = 6 gives 12, which becomes 2.
                index = ((index % itemDataList.Count) + itemDataList.Count) % itemDataList.Count;

                var item = this.Instantiate<Item>();
                item.relativePosition = (Item.RelativePosition) (i - 3);
                item.data = itemDataList[index];
                itemList.AddLast(item);
            }

            // Syncs the centre index with the item placed at relative position 0.
            currentIndex = startIndex;
        }

        public void LoadImageToTexture(int applicationMenuID, string url, ZennoVik.Assemblies.Core.Image assembly,
            Vector2 imageSize)
        {
            string absolutePath = Path.CombineAll(Application.persistentDataPath, BASE_DIRECTORY_PATH,
                string.Format(IMAGE_FILE_PATH, applicationMenuID, System.IO.Path.GetFileNameWithoutExtension(url)));

            if (!absolutePath.Contains("://"))
            {
                absolutePath = string.Format("file://{0}", absolutePath);
            }
			
            Observable
                .ReturnUnit()
                .SelectMany(_ => ObservableUnityWebRequest.GetTexture(absolutePath))
                .Select(texture =>
                {
                    if (texture == null)
                    {
                        throw new ArgumentNullException("texture", "Failure to load Texture2D");
                    }
					
                    return texture;
                })
                .OnErrorRetry<Texture2D, ArgumentNullException>(e =>
                    {
                    }, RETRY_COUNT_FOR_LOAD_IMAGE_TO_TEXTURE,
                    TimeSpan.FromSeconds(DELAY_SECOND_FOR_RETRY_TO_LOAD_IMAGE_TO_TEXTURE))
                .Subscribe(texture =>
                    {
                        ResourceLoader.instance.LoadImage(assembly, texture);
                    }
                );
        }

        public void Move(MoveDirection moveDirection)
        {
            // While the previous Move sequence still exists, further moves are ignored, so quick
            // repeated taps do not stack.
            if (sequence.Exists("Move"))
            {
                return;
            }

            // The background is brought to the front for the move. A did-perform callback puts it
            // back once the items have been observed to perform.
            background.BringToFront();

            this.ObserveToPerform<Item>();
            didPerformDelegateList.Add(() => { background.BringToBack(); });

            sequence
                .InitOrLoad("Move")
                .Add(() =>
                {
                    // Flips the character, moves the field and shifts every item in the window in
                    // the same direction at the same time.
                    character.Flip(moveDirection);
                    field.Move(moveDirection);
                    foreach (var _item in itemList)
                    {
                        _item.Move(moveDirection);
                    }
                })
                .Wait(0.5f)
                .Add(() =>
                {
                    // Updates the centre index after the 0.5 s wait and wraps it at both ends. For
                    // example, with 10 items, index 9 moving Right becomes 10 and then 0.
                    currentIndex += (int) moveDirection;
                    if (currentIndex < 0)
                    {
                        currentIndex = itemDataList.Count - 1;
                    }
                    else if (currentIndex >= itemDataList.Count)
                    {
                        currentIndex = 0;
                    }

                    // Appending before removing briefly gives eight items. The new centre index
                    // must already be set, because AppendItem counts from it.
                    AppendItem(moveDirection);
                    RemoveItem(moveDirection);
                })
                .Run();
        }

        public enum MoveDirection
        {
            Left = -1,
            Right = 1
        }

        /// <summary>
        /// Runs after currentIndex has moved, so the centre index plus or minus 3 is the item
        /// entering the window. It wraps with a single addition or subtraction of the count. For
        /// example, with 10 items, index 1 moving Left gives -2, which becomes 8.
        /// </summary>
        public void AppendItem(MoveDirection moveDirection)
        {
            var index = currentIndex + 3 * (int) moveDirection;
            if (index < 0)
            {
                index = itemDataList.Count + index;
            }
            else if (index >= itemDataList.Count)
            {
                index -= itemDataList.Count;
            }

            var item = this.Instantiate<Item>();
            // The new item starts at the outer slot on the side being moved toward: -3 for Left,
            // +3 for Right.
            item.relativePosition = (Item.RelativePosition) (3 * (int) moveDirection);
            item.data = itemDataList[index];

            switch (moveDirection)
            {
                case MoveDirection.Left:
                    itemList.AddFirst(item);
                    break;

                case MoveDirection.Right:
                    itemList.AddLast(item);
                    break;
            }
        }

        /// <summary>
        /// Drops the item at the opposite end from the one AppendItem added: the last item when
        /// moving Left and the first when moving Right. Each item is hidden before it leaves the
        /// list.
        /// </summary>
        public void RemoveItem(MoveDirection moveDirection)
        {
            switch (moveDirection)
            {
                case MoveDirection.Left:
                {
                    itemList.Last.Value.Hide();
                    itemList.RemoveLast();
                }
                    break;

                case MoveDirection.Right:
                {
                    itemList.First.Value.Hide();
                    itemList.RemoveFirst();
                }
                    break;
            }
        }

        /// <summary>
        /// Lets the banner image of the centre item receive events again. Items without a banner
        /// frame or image are skipped.
        /// </summary>
        public void Reactivate()
        {
            if (itemList == null)
            {
                return;
            }

            itemList
                .Where(x => x.relativePosition == Item.RelativePosition.This
                            && null != x.itemBannerFrame
                            && null != x.itemBannerFrame.itemBannerImage).ToList()
                .ForEach(x =>
                {
                    x.itemBannerFrame.itemBannerImage.eventReceivable = true;
                });
        }

        /// <summary>
        /// Logs the banner view with its redirect URL and banner id, then swaps the popup button
        /// for the popup. It needs PopupModelBanners.Instance, buttonShowPopup and popup, which
        /// exist only after the popup sequence in Perform has created them.
        /// </summary>
        public void ShowPopup()
        {
            FirebaseAnalytics.LogEvent("show", new Parameter("pavilion", "jalsatia"), new Parameter("screen", "banner"), new Parameter("trigger", "menu"), new Parameter("url", PopupModelBanners.Instance.RedirectURL), new Parameter("banner_id", PopupModelBanners.Instance.BannerId));

            buttonShowPopup.Hide();
            popup.Show();
        }

        public void DeactivatePopup()
        {
            popup.Deactivate();
        }

        /// <summary>
        /// Passes the optional redirect URL on to the popup and shows the popup button again.
        /// </summary>
        public void HidePopup(string redirectURL = null)
        {
            popup.Hide(redirectURL);
            buttonShowPopup.Show();
        }
        
        /// <summary>
        /// Escape cancels a popup that is showing and otherwise does nothing here. The handler
        /// returns true in both cases.
        /// </summary>
        private bool TapBackKey()
        {
            if (popup == null || !popup.Showing)
            {
                return true;
            }

            popup.Cancel();
            return true;
        }

        /// <summary>
        /// Each step creates one AfterRender cloud and returns a random value between 2.5 and 5 to
        /// AddWithWait. The sequence is opened with its second argument set to true.
        /// </summary>
        private void GenerateRandomCloud()
        {
            sequence
                .InitOrLoad("GenerateRandomCloud", true)
                .AddWithWait(() =>
                {
                    var cloud = this.Instantiate<Cloud>();
                    cloud.generateType = Cloud.GenerateType.AfterRender;
                    return UnityEngine.Random.Range(2.5f, 5f);
                })
                .Run();
        }
    }
}
