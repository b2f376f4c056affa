namespace JalsaTia.Renbevia.Presentation.SE { }
