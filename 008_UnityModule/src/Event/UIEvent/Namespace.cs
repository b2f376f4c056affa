namespace UnityModule.Event.UIEvent { }
