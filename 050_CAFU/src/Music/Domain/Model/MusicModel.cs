using CAFU.Core.Domain.Model;

namespace CAFU.Music.Domain.Model
{
    /// <summary>The track the music player was last told to play, shared by every music use case.</summary>
    public class MusicModel : ISingletonModel
    {
        public object CurrentKey { get; set; }
    }
}
