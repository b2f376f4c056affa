namespace CAFU.KeyValueStore.Presentation.Presenter { }
