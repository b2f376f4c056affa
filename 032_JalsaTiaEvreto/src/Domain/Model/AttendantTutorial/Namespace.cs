namespace JalsaTia.Evreto.Domain.Model.AttendantTutorial { }
