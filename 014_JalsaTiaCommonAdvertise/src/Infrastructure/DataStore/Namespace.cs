namespace JalsaTia.Common.Advertise.Infrastructure.DataStore { }
