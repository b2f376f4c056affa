namespace Assemblies.Common.Achievement { }
