/*
 * Turns a banner into a model that starts downloading its image, icon and sound as soon as it is
 * constructed, and pushes each result into its own BehaviorSubject. The Load...AsObservable
 * methods read those subjects and skip the null seed, or return one immediate null when there is
 * no URL. LoadAsObservable zips all three and emits the model once every asset is ready. A
 * download error is passed to that subject's OnError, which fails every stream built on it.
 */
using CAFU.Core.Domain.Model;
using UniRx;
using System;
using UnityEngine;

namespace JalsaTia.Common.Advertise.Domain.Model
{
    public class BannerModel : IBannerModel
    {
        public int Id { get; }
        public string Name { get; }

        public Uri ImageURL { get; }
        /// <summary>
        /// Seeded with null, meaning not loaded; a late subscriber still gets the loaded texture
        /// because a BehaviorSubject replays its latest value.
        /// </summary>
        public BehaviorSubject<Texture> Image { get; }
        public Uri IconURL { get; }
        public BehaviorSubject<Texture> Icon { get; }
        public Uri SoundURL { get; }
        public BehaviorSubject<AudioClip> Sound { get; }
        public Uri RedirectURL { get; }

        public DateTime EnabledAt { get; }
        public DateTime ExpiredAt { get; }

        public string PlaceCode { get; }
        public int Interval { get; }

        public BannerModel(int id, string name,
            Uri imageUrl, Uri iconUrl, Uri soundUrl,
            Uri redirectUrl, DateTime enabledAt, DateTime expiredAt, string placeCode, int interval)
        {
            Id = id;
            Name = name;
            ImageURL = imageUrl;
            Image = new BehaviorSubject<Texture>(null);
            IconURL = iconUrl;
            Icon = new BehaviorSubject<Texture>(null);
            SoundURL = soundUrl;
            Sound = new BehaviorSubject<AudioClip>(null);
            RedirectURL = redirectUrl;
            EnabledAt = enabledAt;
            ExpiredAt = expiredAt;
            PlaceCode = placeCode;
            Interval = interval;

            LoadImage();
            LoadIcon();
            LoadSound();
        }

        public IObservable<IBannerModel> LoadAsObservable()
        {
            // Zip waits for one value from each of the three streams. For example, with no icon
            // URL and sound skipped in the editor, only the image download decides when the model
            // is emitted. An error from any asset fails the whole zip.
            return Observable.Zip<Unit>(
                LoadIconAsObservable().AsUnitObservable(),
                LoadImageAsObservable().AsUnitObservable(),
                LoadSoundAsObservable().AsUnitObservable()
            ).Select(_ => this).AsObservable();
        }

        public IObservable<Texture> LoadImageAsObservable()
        {
            if (ImageURL == null) {
                return Observable.Return<Texture>(null);
            }

            return Image.Where(x => x != null);
        }

        public IObservable<Texture> LoadIconAsObservable()
        {
            if (IconURL == null) {
                return Observable.Return<Texture>(null);
            }

            return Icon.Where(x => x != null);
        }

        public IObservable<AudioClip> LoadSoundAsObservable()
        {
            // LoadSound does nothing in the editor, so this returns null at once instead of
            // waiting on a subject that is never filled.
            if (Application.isEditor) {
                return Observable.Return<AudioClip>(null);
            }

            if (SoundURL == null) {
                return Observable.Return<AudioClip>(null);
            }

            return Sound.Where(x => x != null);
        }

        /// <summary>
        /// Replaces each asset with null; the Load...AsObservable streams drop nulls, so they emit
        /// nothing for the cleared values.
        /// </summary>
        public void Unload()
        {
            Image.OnNext(null);
            Icon.OnNext(null);
            Sound.OnNext(null);
        }

        private void LoadImage()
        {
            if (ImageURL == null) {
                return;
            }

            // The subscription is not kept, so nothing in this class can cancel the download once
            // it has started.
            ObservableUnityWebRequest.GetTexture(ImageURL.ToString())
                .Subscribe(
                    (texture) => Image.OnNext(texture),
                    (exception) => Image.OnError(exception)
                );
        }

        private void LoadIcon()
        {
            if (IconURL == null) {
                return;
            }

            ObservableUnityWebRequest.GetTexture(IconURL.ToString())
                .Subscribe(
                    (texture) => Icon.OnNext(texture),
                    (exception) => Icon.OnError(exception)
                );
        }

        private void LoadSound()
        {
            if (!Application.isEditor) {
                if (SoundURL == null) {
                return;
                }

                // Sound files are requested and decoded as MPEG audio.
                ObservableUnityWebRequest.GetAudioClip(SoundURL.ToString(), AudioType.MPEG)
                    .Subscribe(
                        (audioClip) => Sound.OnNext(audioClip),
                        (exception) => Sound.OnError(exception)
                    );
            }
        }
    }
}
