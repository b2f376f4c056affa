/*
 * Turns a launch URI, or a ProjectName directly, into a call to the pavilion-loading use case.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using CAFU.Core;
using CAFU.Core.Utility;
using JalsaTia.Common.PavilionLoader.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;

namespace JalsaTia.Legacy.Common
{
    public static class PavilionLoader
    {
        public static void LoadWithURI(Uri uri)
        {
            // Only a leading /launch/ is removed: /launch/foo gives foo. A path without that
            // prefix keeps its leading slash and matches no key.
            var name = Regex.Replace(uri.AbsolutePath, @"^/launch/", string.Empty);
            // Keys are lower-cased enum names and the name is not lower-cased, so /launch/Foo
            // throws KeyNotFoundException. Two members that differ only in case would make
            // ToDictionary throw.
            var nameMap = Enum.GetValues(typeof(ProjectName))
                .Cast<ProjectName>()
                .ToDictionary(x => x.ToString().ToLower(), x => new KeyValuePair<string, ProjectName>(x.ToString(), x));
            
            if (false == nameMap.ContainsKey(name))
            {
                throw new KeyNotFoundException($"The key '{name}' does not contains in ProjectName enum.");
            }
            
            Load(nameMap[name].Value);
        }
        
        public static void Load(ProjectName projectName)
        {
            // A new factory and use case are created on every call.
            new PavilionLoaderUseCase.Factory().Create().Load(projectName);
        }
    }
}
