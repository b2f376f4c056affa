/*
 * A car-wash animation on the Pavilion05 map with code-timed sound effects. Preparation waits
 * until all six clips are loaded. Perform moves the animation to the camera and runs one sequence
 * that plays each clip under a tag, so that later steps can wait for it or stop it.
 */
using System.Collections;
using UnityEngine;

namespace Assemblies.Pavilion05.Map {
    public partial class AnimCarWash : ZennoVik.Assemblies.Core.Anime {

        #region delegates

        private static ZennoVik.Assemblies.Base.OnPrepareDelegate didPrepareViewDelegate = () => {

            // Ready only when every listed clip has loaded; each clip the sequence plays appears
            // in this list.
            return ZennoVik.Libraries.ResourceLoader.instance.IsReadyAudioItems(new System.Collections.Generic.List<string>() {
                
                "Pavilion05/Map/anime_se/SE_carwater",
                "Pavilion05/Map/anime_se/SE_caropen",
                "Pavilion05/Map/anime_se/SE_run",
                "Pavilion05/Map/anime_se/SE_carwash",
                "Pavilion05/Map/anime_se/SE_kira",
                "Pavilion05/Map/anime_se/SE_clean",
            });
        };

        #endregion

        #region methods

        public override void Prepare() {

            base.Prepare();
            onPrepareDelegateList.Add(didPrepareViewDelegate);
        }

        public override IEnumerator Perform() {

            yield return StartCoroutine(base.Perform());

            // Offset by the 2D camera's local x and y, so the animation plays where the camera is.
            position += new Vector2(Root.instance.camera2D.transform.localPosition.x, Root.instance.camera2D.transform.localPosition.y);
            
            // Most steps play a clip, wait a fixed time, then wait for that tag to finish, so each
            // step lasts at least the fixed wait and until the clip ends. Some SE_run plays skip
            // the finish wait and overlap the next sound.
            sequence.InitOrLoad("sounds")
                .WaitForResult(() => {
                    // Nothing plays until the map Container reports that the mission animation is
                    // prepared; then a further 0.25 s passes.
                    return Pavilion05.Map.Container.instance.isMissionSSAnimPrepareCompleted;
                })
                .Wait(0.25f)
                .PlayCustom("Pavilion05/Map/anime_se/SE_caropen", "SE_caropen")
                .Wait(0.4f)
                .WaitForFinishPlay("SE_caropen")
                .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run")
                .Wait(0.5f)
                .WaitForFinishPlay("SE_run")
                .Wait(0.1f)
                .PlayCustom("Pavilion05/Map/anime_se/SE_carwater", "SE_carwater")
                .Wait(0.5f)
                .WaitForFinishPlay("SE_carwater")                
                .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run")
                .Wait(0.5f)
                .WaitForFinishPlay("SE_run")
                .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run")
                .Wait(0.5f)
                .Add(() => {

                    // Cuts off the back-to-back SE_run after 0.5 s, so SE_carwash starts without
                    // it still playing.
                    ZennoVik.Libraries.ResourceLoader.instance.Stop("SE_run");
                })
                .PlayCustom("Pavilion05/Map/anime_se/SE_carwash", "SE_carwash")
                .Wait(0.5f)
                .WaitForFinishPlay("SE_carwash")
                .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run")
                .Wait(0.5f)
                .PlayCustom("Pavilion05/Map/anime_se/SE_kira", "SE_kira")
                .Wait(1.0f)
                .PlayCustom("Pavilion05/Map/anime_se/SE_run", "SE_run")
                .Wait(1.25f)
                .PlayCustom("Pavilion05/Map/anime_se/SE_caropen", "SE_caropen")
                .Wait(0.4f)
                .WaitForFinishPlay("SE_caropen")
                .PlayCustom("Pavilion05/Map/anime_se/SE_clean", "SE_clean")
                .Wait(0.5f)
                .WaitForFinishPlay("SE_clean")
                .Run();
        }

        #endregion
    }
}
