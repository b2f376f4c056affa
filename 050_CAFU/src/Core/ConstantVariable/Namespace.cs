namespace CAFU.Core.ConstantVariable { }
