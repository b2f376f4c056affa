/*
 * Holds the last frame the camera captured, together with the camera's rotation angle at that
 * moment. When any save trigger fires, it writes the frame to a PNG file and the angle to a
 * PlayerPrefs key; when any load trigger fires, it reads them back into a RenderableTexture.
 * Camera events feed the frame in, and StoredTextureEvents announces each save and each load both
 * before and after it happens.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CAFU.WebCam.Domain.Structure.Presentation;
using CAFU.WebCam.Presentation.Presenter;
using UniRx;
using UnityEngine;
using Zenject;

namespace CAFU.WebCam.Domain.UseCase
{
    /// <summary>
    /// Keeps the camera's last captured frame, saves it under persistentDataPath with the camera's
    /// angle on its save triggers, and loads it back on its load triggers, for later scenes to show.
    /// </summary>
    public class CapturedTextureUseCase
    {
        const string AngleKey = "CAFU.WebCam.CapturedTextureRotationAngle";

        /// <summary>
        /// A single fixed file, so each save overwrites the previous one.
        /// </summary>
        static string FilePath => Path.Combine(UnityEngine.Application.persistentDataPath, "CapturedTexture.png");

        [Inject] StoredTextureEvents Events { get; set; }

        // Bound only in scenes that run the camera.
        [InjectOptional] WebCamEvents WebCamEvents { get; set; }

        WebCamTexture WebCamTexture { get; set; }
        Texture2D Captured { get; set; }
        int RotationAngle { get; set; }

        [Inject]
        void Initialize(IEnumerable<ISaveCapturedTextureTrigger> saveTriggers, IEnumerable<ILoadCapturedTextureTrigger> loadTriggers)
        {
            WebCamEvents?.Render.WhenDid().Subscribe(x => WebCamTexture = x);
            WebCamEvents?.Capture.WhenDid().Subscribe(x =>
            {
                Captured = x;
                // The angle is read at capture time from the last rendered texture, or is 0 if no
                // render has been seen.
                RotationAngle = WebCamTexture != null ? WebCamTexture.videoRotationAngle : 0;
            });
            // Save triggers are ignored until a frame has been captured, and load triggers are
            // ignored while no file exists.
            saveTriggers.Select(x => x.TriggerAsObservable()).Merge().Where(_ => Captured != null).Subscribe(_ => Save());
            loadTriggers.Select(x => x.TriggerAsObservable()).Merge().Where(_ => File.Exists(FilePath)).Subscribe(_ => Load());
        }

        void Save()
        {
            Events.Save.Will(Unit.Default);
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllBytes(FilePath, Captured.EncodeToPNG());
            PlayerPrefs.SetInt(AngleKey, RotationAngle);
            PlayerPrefs.Save();
            Events.Save.Did(Unit.Default);
        }

        void Load()
        {
            // The size is only a starting point: LoadImage resizes the texture to the PNG's own
            // dimensions.
            var texture = new Texture2D(Captured != null ? Captured.width : 2, Captured != null ? Captured.height : 2);
            texture.LoadImage(File.ReadAllBytes(FilePath));
            // GetInt returns 0 when no angle has ever been saved.
            var renderable = new RenderableTexture(texture, PlayerPrefs.GetInt(AngleKey));
            Events.ConfirmRenderableTexture.Will(renderable);
            Events.ConfirmRenderableTexture.Did(renderable);
        }
    }
}
