namespace JalsaTia.Common.Extension { }
