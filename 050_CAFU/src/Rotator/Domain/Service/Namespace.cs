namespace CAFU.Rotator.Domain.Service { }
