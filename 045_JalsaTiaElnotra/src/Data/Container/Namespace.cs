namespace JalsaTia.Elnotra.Data.Container { }
