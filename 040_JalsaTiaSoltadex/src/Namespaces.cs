namespace JalsaTia.Soltadex.Data.Store { }
