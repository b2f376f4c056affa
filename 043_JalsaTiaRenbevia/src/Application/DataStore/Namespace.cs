namespace JalsaTia.Renbevia.Application.DataStore { }
