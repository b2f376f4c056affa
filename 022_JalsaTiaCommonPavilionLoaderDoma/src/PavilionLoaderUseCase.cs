/*
 * Picks a pavilion loader for a project name and runs it, either directly or from a URI. A URI
 * must use the jalsatia scheme, and its last path segment is matched against the ProjectName
 * member names, ignoring case. The project name decides the loader: Top, the listed legacy names,
 * Common and Experimental, or the CAFU loader for every other name.
 */
using CAFU.Core.Domain.UseCase;
using JalsaTia.Common.Projects.Application.Enumerates;
using System;
using System.Collections.Generic;
using System.Linq;
using JalsaTia.Common.PavilionLoader.Domain.UseCase.PavilionLoader;

namespace JalsaTia.Common.PavilionLoader.Domain.UseCase
{
    public class PavilionLoaderUseCase: IPavilionLoaderUseCase
    {
        public class Factory : DefaultUseCaseFactory<PavilionLoaderUseCase> { }

        public PavilionLoaderUseCase() { }
        private const string CustomSchema = "jalsatia";

        public void Load(ProjectName projectName)
        {
            CreatePavilionLoaderInstance(projectName).Load();
        }

        public void LoadWithURI(Uri uri)
        {
            Load(GetProjectNameByURI(uri));
        }

        public bool IsIncludedCustomSchema(Uri uri)
        {
            return uri.Scheme.Equals(CustomSchema);
        }

        public ProjectName GetProjectNameByURI(Uri uri)
        {
            if (!IsIncludedCustomSchema(uri))
            {
                throw new ArgumentException("Schema is invalid");
            }

            // Maps each lowercased member name to its value; ToDictionary throws if two members
            // differ only in case.
            var enumToPairs = Enum.GetValues(typeof(ProjectName))
                .Cast<ProjectName>()
                .ToDictionary(x => x.ToString().ToLower(), x => new { Key = x.ToString(), Value = x });

            var key = uri.AbsolutePath.Split('/').Last().ToLower();

            if (!enumToPairs.ContainsKey(key))
            {
                throw new KeyNotFoundException($"The key '{key}' does not contains in ProjectName enum.");
            }

            return enumToPairs[key].Value;
        }

        private static IPavilionLoader CreatePavilionLoaderInstance(ProjectName projectName)
        {
            switch (projectName)
            {
                case ProjectName.Top:
                    return new PavilionLoader.Top();
                case ProjectName.Plaza:
                case ProjectName.Academy:
                case ProjectName.Journey:
                case ProjectName.Library:
                case ProjectName.Museum:
                case ProjectName.Observatory:
                // The older app's names: each goes back to its Main scene.
                case ProjectName.Main:
                case ProjectName.Menu:
                case ProjectName.Title:
                case ProjectName.Main_TopDisplay:
                case ProjectName.PretendPrefecture:
                case ProjectName.ZENNOVIK_BABY_GIRLS:
                case ProjectName.JALSATIA_MAIN:
                    return new LegacyPavilion(projectName);
                case ProjectName.Common:
                case ProjectName.Experimental:
                    return new ExperimentalPavilion();
                // Any other ProjectName member goes to the CAFU loader.
                default:
                    return new CAFUPavilion(projectName);
            }
        }
    }
}
