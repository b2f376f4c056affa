using System.Linq;
using CAFU.Core.Domain.Model;
using CAFU.Core.Domain.UseCase;
using CAFU.Music.Data.DataStore;
using CAFU.Music.Domain.Component;
using CAFU.Music.Domain.Model;
using UniRx;
using UnityEngine;

namespace CAFU.Music.Domain.UseCase
{
    public interface IMusicUseCase<TEnum> : IUseCase
    {
        void Play(TEnum name, bool isLoop = false, bool queue = false);

        void Stop();

        void SetVolume(float volume);

        void SetPitch(float pitch);

        void Pause();

        void Resume();
    }

    /// <summary>
    /// Plays the clip the loaded music data stores give for a key on the shared MusicPlayer. The track already
    /// playing is not restarted; with queue the new track fades in over FadeSeconds instead of cutting in.
    /// </summary>
    public class MusicUseCase<TEnum> : IMusicUseCase<TEnum>
    {
        public const float FadeSeconds = 1f;

        private MusicModel MusicModel { get; set; }

        public void Play(TEnum name, bool isLoop = false, bool queue = false)
        {
            var audioSource = MusicPlayer.GetOrCreate().AudioSource;
            if (audioSource.isPlaying && Equals(MusicModel.CurrentKey, name))
            {
                return;
            }

            MusicModel.CurrentKey = name;
            audioSource.clip = Object.FindObjectsOfType<MusicDataStoreBase<TEnum>>().Select(x => x.GetAudioClip(name)).FirstOrDefault(x => x != null);
            audioSource.loop = isLoop;
            audioSource.volume = queue ? 0f : 1f;
            audioSource.Play();
            if (queue)
            {
                Observable.EveryUpdate()
                    .TakeWhile(_ => audioSource != null && audioSource.volume < 1f)
                    .Subscribe(_ => audioSource.volume = Mathf.MoveTowards(audioSource.volume, 1f, Time.deltaTime / FadeSeconds));
            }
        }

        public void Stop()
        {
            MusicPlayer.GetOrCreate().AudioSource.Stop();
        }

        public void SetVolume(float volume)
        {
            MusicPlayer.GetOrCreate().AudioSource.volume = volume;
        }

        /// <summary>Sets the pitch of the shared player; it stays for later tracks and scenes.</summary>
        public void SetPitch(float pitch)
        {
            MusicPlayer.GetOrCreate().AudioSource.pitch = pitch;
        }

        /// <summary>Pauses the track where it is; Resume goes on from there.</summary>
        public void Pause()
        {
            MusicPlayer.GetOrCreate().AudioSource.Pause();
        }

        public void Resume()
        {
            MusicPlayer.GetOrCreate().AudioSource.UnPause();
        }

        public class Factory : DefaultUseCaseFactory<MusicUseCase<TEnum>>
        {
            protected override void Initialize(MusicUseCase<TEnum> instance)
            {
                base.Initialize(instance);
                instance.MusicModel = new DefaultModelFactory<MusicModel>().Create();
            }
        }
    }
}
