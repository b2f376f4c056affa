namespace JalsaTia.Common.Systems { }
