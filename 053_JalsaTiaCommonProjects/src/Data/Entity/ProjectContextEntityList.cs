using System.Collections.Generic;
using System.Linq;
using JalsaTia.Common.Projects.Application.Enumerates;
using UnityModule.ContextManagement;

namespace JalsaTia.Common.Projects.Data.Entity
{
    /// <summary>
    /// The project contexts the app ships, one per project name the loader and the Top menu open.
    /// </summary>
    public class ProjectContextEntityList
    {
        public static ProjectContextEntityList Instance { get; } = new ProjectContextEntityList();

        public List<KeyValuePair<ProjectName, IProjectContext>> List { get; } = new List<KeyValuePair<ProjectName, IProjectContext>>
        {
            Pair(ProjectName.Top, new ProjectContextEntity("top", "Top_", "Top_Main")),
            Pair(ProjectName.Galrodex, new ProjectContextEntity("galrodex", "Galrodex_", "Galrodex_Title")),
            // Set while the Top menu starts from the splash; its scenes are Top's.
            Pair(ProjectName.ZennovikLauncherService, new ProjectContextEntity("zennoviklauncherservice", "Top_", "Top_Main")),
            // The older kinds open by their own loaders, which read no context: the older app's Main,
            // and Academy's title for Common and Experimental. The menu's banners read the name.
            Pair(ProjectName.Common, new ProjectContextEntity("common", "Academy_", "Academy_Title")),
            Pair(ProjectName.Experimental, new ProjectContextEntity("experimental", "Academy_", "Academy_Title")),
            Pair(ProjectName.Plaza, new ProjectContextEntity("plaza", string.Empty, "Main")),
            Pair(ProjectName.Academy, new ProjectContextEntity("academy", string.Empty, "Main")),
            Pair(ProjectName.Journey, new ProjectContextEntity("journey", string.Empty, "Main")),
            Pair(ProjectName.Library, new ProjectContextEntity("library", string.Empty, "Main")),
            Pair(ProjectName.Museum, new ProjectContextEntity("museum", string.Empty, "Main")),
            Pair(ProjectName.Observatory, new ProjectContextEntity("observatory", string.Empty, "Main")),
            Pair(ProjectName.Norterel, new ProjectContextEntity("norterel", "Norterel_", "Norterel_Title")),
            Pair(ProjectName.Velnedex, new ProjectContextEntity("velnedex", "Velnedex_", "Velnedex_Title")),
            Pair(ProjectName.PribeTia, new ProjectContextEntity("pribetia", "PribeTia_", "PribeTia_Title")),
            Pair(ProjectName.Brinenex, new ProjectContextEntity("brinenex", "Brinenex_", "Brinenex_Title")),
            // The pavilions' back buttons load JalsaTia, the main menu: Top's bundles and scenes.
            Pair(ProjectName.JalsaTia, new ProjectContextEntity("top", "Top_", "Top_Main")),
            Pair(ProjectName.Life, new ProjectContextEntity("life", "Life_", "Life_Title")),
            // Life's pavilion button goes back to the main menu too.
            Pair(ProjectName.Pavilion, new ProjectContextEntity("top", "Top_", "Top_Main")),
            Pair(ProjectName.Torvivan, new ProjectContextEntity("torvivan", "Torvivan_", "Torvivan_Title")),
            Pair(ProjectName.Soltadex, new ProjectContextEntity("soltadex", "Soltadex_", "Soltadex_Title")),
            Pair(ProjectName.Dalrevel, new ProjectContextEntity("dalrevel", "Dalrevel_", "Dalrevel_Title")),
            // Dalrevel's pavilion (back) button loads Cafu: the main menu, as JalsaTia.
            Pair(ProjectName.Cafu, new ProjectContextEntity("top", "Top_", "Top_Main")),
            Pair(ProjectName.Evreto, new ProjectContextEntity("evreto", "Evreto_", "Evreto_Title")),
            Pair(ProjectName.Obdara, new ProjectContextEntity("obdara", "Obdara_", "Obdara_Title")),
            // Obdara's title pavilion (back) button loads HautsHotoMotto: the main menu, as JalsaTia.
            Pair(ProjectName.HautsHotoMotto, new ProjectContextEntity("top", "Top_", "Top_Main")),
            Pair(ProjectName.Belterel, new ProjectContextEntity("belterel", "Belterel_", "Belterel_Title")),
            // Belterel's pavilion (back) button loads BasePackage: the main menu, as JalsaTia.
            Pair(ProjectName.BasePackage, new ProjectContextEntity("top", "Top_", "Top_Main")),
            Pair(ProjectName.Solbevio, new ProjectContextEntity("solbevio", "Solbevio_", "Solbevio_Title")),
            // Solbevio's pavilion (back) button loads Common_PavilionMainMenuScene: the main menu, as JalsaTia.
            Pair(ProjectName.Common_PavilionMainMenuScene, new ProjectContextEntity("top", "Top_", "Top_Main")),
            // SolraRio's scenes keep the older prefix Ixdefen.
            Pair(ProjectName.SolraRio, new ProjectContextEntity("solrario", "Ixdefen_", "Ixdefen_Title")),
            // SolraRio's pavilion button loads PavilionX: the main menu, as JalsaTia.
            Pair(ProjectName.PavilionX, new ProjectContextEntity("top", "Top_", "Top_Main")),
            Pair(ProjectName.SolnoNex, new ProjectContextEntity("solnonex", "SolnoNex_", "SolnoNex_Title")),
            // SolnoNex's pavilion button loads FamiFami: the main menu, as JalsaTia.
            Pair(ProjectName.FamiFami, new ProjectContextEntity("top", "Top_", "Top_Main")),
            Pair(ProjectName.Elnotra, new ProjectContextEntity("elnotra", "Elnotra_", "Elnotra_Title")),
            Pair(ProjectName.Torralia, new ProjectContextEntity("torralia", "Torralia_", "Torralia_Title")),
            // Torralia's title pavilion (back) button loads TORRALIA_MAIN: the main menu, as JalsaTia.
            Pair(ProjectName.TORRALIA_MAIN, new ProjectContextEntity("top", "Top_", "Top_Main")),
            Pair(ProjectName.Renbevia, new ProjectContextEntity("renbevia", "Renbevia_", "Renbevia_Title")),
            // Renbevia's title pavilion (back) button loads PretendToTransfarmer: the main menu, as JalsaTia.
            Pair(ProjectName.PretendToTransfarmer, new ProjectContextEntity("top", "Top_", "Top_Main")),
        };

        /// <summary>
        /// Null when no context is registered for the name.
        /// </summary>
        public IProjectContext GetProjectContext(ProjectName projectName)
        {
            return List.FirstOrDefault(x => x.Key == projectName).Value;
        }

        static KeyValuePair<ProjectName, IProjectContext> Pair(ProjectName projectName, IProjectContext context)
        {
            return new KeyValuePair<ProjectName, IProjectContext>(projectName, context);
        }
    }
}
