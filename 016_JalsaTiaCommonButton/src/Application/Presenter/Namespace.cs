namespace JalsaTia.Common.Button.Application.Presenter { }
