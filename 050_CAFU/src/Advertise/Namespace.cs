namespace CAFU.Advertise { }
