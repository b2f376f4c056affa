namespace ZennoVik.Assemblies.Components
{
    // The other half of RecordableAudioItem: the save and delete workers return nothing.
    public partial class RecordableAudioItem
    {
        private struct BackgroundWorkerResult_Save { }

        private struct BackgroundWorkerResult_Delete { }
    }
}
