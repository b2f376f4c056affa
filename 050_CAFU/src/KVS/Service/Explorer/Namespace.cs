namespace CAFU.KVS.Service.Explorer { }
