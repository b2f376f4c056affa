namespace JalsaTia.Common.Context { }
