/*
 * Records microphone audio into an AudioClip held in a ReactiveProperty, and keeps it in a binary
 * file under persistentDataPath. Setup sets the file path and sample rate that every other call
 * uses, so it must come first. Start records and, once the given seconds have passed, makes the
 * take the ready voice; Load reads the file into the ready voice, and Save writes the ready voice
 * to the file. Subscribers follow the voice through the ready stream and the existence stream.
 */
using System;
using System.IO;
using System.Linq;
using CAFU.Core.Domain.UseCase;
using UniRx;
using UnityEngine;

namespace CAFU.VoiceRecorder.Domain.UseCase
{
    public interface IVoiceRecorderUseCase : IUseCase
    {
        void Setup(string fileName, int sampleRate = 44100);
        void Load();
        void Reload();
        void Start(float seconds);
        void Save();
        void Reset();
        void Delete();
        IObservable<AudioClip> OnReadyRecordedVoiceAsObservable();
        IObservable<Unit> OnFinishAsObservable();
        IObservable<bool> OnChangeExistanceAsObservable();
    }

    /// <summary>Records a voice from the microphone and keeps it in a file named by Setup under persistentDataPath.</summary>
    public class VoiceRecorderUseCase : IVoiceRecorderUseCase
    {
        private readonly ReactiveProperty<AudioClip> voice = new ReactiveProperty<AudioClip>();
        private readonly Subject<Unit> finish = new Subject<Unit>();
        private string path;
        private int rate;

        public void Setup(string fileName, int sampleRate = 44100)
        {
            // For example, Setup("greeting") gives persistentDataPath/greeting.voice.
            path = Path.Combine(Application.persistentDataPath, fileName + ".voice");
            rate = sampleRate;
        }

        /// <summary>The stored voice becomes the ready one; none when no file is stored.</summary>
        public void Load()
        {
            if (!File.Exists(path))
            {
                voice.Value = null;
                return;
            }

            // Reads the layout Save writes: an int frequency, an int sample count, then that many
            // floats, made into a one-channel clip.
            using (var reader = new BinaryReader(File.OpenRead(path)))
            {
                var frequency = reader.ReadInt32();
                var samples = new float[reader.ReadInt32()];
                for (var i = 0; i < samples.Length; i++) samples[i] = reader.ReadSingle();
                var clip = AudioClip.Create(Path.GetFileNameWithoutExtension(path), samples.Length, 1, frequency, false);
                clip.SetData(samples, 0);
                voice.Value = clip;
            }
        }

        public void Reload()
        {
            Load();
        }

        /// <summary>Records for the given seconds; then the take is the ready voice and OnFinish fires.</summary>
        public void Start(float seconds)
        {
            // The recording buffer is a whole number of seconds, rounded up: Start(2.5) records
            // into a 3 s clip, which the timer ends at 2.5 s. A null device means the default
            // microphone.
            var clip = Microphone.Start(null, false, Mathf.CeilToInt(seconds), rate);
            Observable.Timer(TimeSpan.FromSeconds(seconds)).Subscribe(_ =>
            {
                Microphone.End(null);
                voice.Value = clip;
                finish.OnNext(Unit.Default);
            });
        }

        public void Save()
        {
            // There must be a ready voice, since voice.Value is read without a null check.
            var samples = new float[voice.Value.samples];
            voice.Value.GetData(samples, 0);
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(voice.Value.frequency);
                writer.Write(samples.Length);
                samples.ToList().ForEach(writer.Write);
            }
        }

        public void Reset()
        {
            // Clears the ready voice, so the existence stream emits false; the file on disk is
            // kept.
            voice.Value = null;
        }

        public void Delete()
        {
            // Removes the file but keeps the ready voice in memory.
            File.Delete(path);
        }

        public IObservable<AudioClip> OnReadyRecordedVoiceAsObservable()
        {
            // The ReactiveProperty replays its current value, so a new subscriber gets an already
            // ready voice at once.
            return voice.Where(x => x != null);
        }

        public IObservable<Unit> OnFinishAsObservable()
        {
            return finish;
        }

        public IObservable<bool> OnChangeExistanceAsObservable()
        {
            // Emits only when presence changes, so replacing one voice with another emits nothing.
            return voice.Select(x => x != null).DistinctUntilChanged();
        }

        public class Factory : DefaultUseCaseFactory<VoiceRecorderUseCase>
        {
        }
    }
}
