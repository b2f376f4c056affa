namespace JalsaTia.Life.Application.Extension { }
