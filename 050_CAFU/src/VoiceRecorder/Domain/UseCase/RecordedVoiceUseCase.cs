/*
 * Marks a name as having a recorded voice by storing a PlayerPrefs key made of a fixed prefix plus
 * the name. Only the key's presence is ever read, and both Add and Remove write PlayerPrefs to
 * disk at once.
 */
using CAFU.Core.Domain.UseCase;
using UnityEngine;

namespace CAFU.VoiceRecorder.Domain.UseCase
{
    public interface IRecordedVoiceUseCase : IUseCase
    {
        bool Exists(string name);
        void Add(string name);
        void Remove(string name);
    }

    /// <summary>The names that have a recorded voice, kept in PlayerPrefs.</summary>
    public class RecordedVoiceUseCase : IRecordedVoiceUseCase
    {
        private const string KeyPrefix = "CAFU.VoiceRecorder.RecordedVoice.";

        public bool Exists(string name)
        {
            return PlayerPrefs.HasKey(KeyPrefix + name);
        }

        public void Add(string name)
        {
            // The stored 1 is never read back; Exists checks only that the key is there.
            PlayerPrefs.SetInt(KeyPrefix + name, 1);
            PlayerPrefs.Save();
        }

        public void Remove(string name)
        {
            PlayerPrefs.DeleteKey(KeyPrefix + name);
            PlayerPrefs.Save();
        }

        public class Factory : DefaultUseCaseFactory<RecordedVoiceUseCase>
        {
        }
    }
}
