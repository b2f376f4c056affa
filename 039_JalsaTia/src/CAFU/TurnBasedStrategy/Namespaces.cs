namespace CAFU.TurnBasedStrategy.Domain.Repository { }
