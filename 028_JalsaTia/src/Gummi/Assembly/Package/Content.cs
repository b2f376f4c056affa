/*
 * Builds the package carousel content. Start asks Model.Game to load and waits one frame at a time
 * until the game model exists and reports Loaded. It then loads banners and creates one wrapper
 * object for each pack the app version allows. Each wrapper holds a PackageSet prefab instance
 * with its pack and new-badge flag. The wrappers are kept in PackageSets, which PackageScrollRect
 * reads for snapping and scaling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityModule;
using JalsaTia.Gummi.Model;
using JalsaTia.Common.Banner.Model;

namespace JalsaTia.Gummi.Assembly.Package
{
    public class Content : MonoBehaviour
    {

        [SerializeField]
        GameObject goPackageSet = null;
        public GameObject PackageSet
        {
            get
            {
                if (goPackageSet != null)
                {
                    return goPackageSet;
                }
                return null;
            }
        }


        List<GameObject> packageSets = null;
        public List<GameObject> PackageSets
        {
            set
            {
                packageSets = value;
            }
            get
            {
                return packageSets;
            }
        }


        IEnumerator Start()
        {
            Model.Game.Load();
            // Checks once per frame. If Loaded never becomes true, this coroutine keeps waiting
            // and no packages are built.
            while (Model.Manager.Instance.Game == null || !Model.Manager.Instance.Game.Loaded)
            {
                yield return null;
            }

            Banners.Load(PlaceCode.Gummi);

            ShowPackages();
        }

        void Update()
        {
        }

        private void ShowPackages()
        {
            // A new list replaces the old one on each call. PackageScrollRect keeps the first
            // non-null list it reads.
            packageSets = new List<GameObject>();
            // Reads the app version part by part, so "1.10.0" comes after "1.9.0". A part that is
            // not a number makes the Version constructor throw.
            Version version = new Version(Application.version);
            // サーバのパッケージ情報からパックセットをリストに追加
            for (int i = 0; i < Model.Manager.Instance.Game.PackList.Count; ++i)
            {
                // A pack that needs a newer app version is skipped. With app 1.2.0 and a pack
                // requiring 1.3.0, that pack gets no wrapper, so wrapper indexes can fall behind
                // PackList indexes.
                if (version < Model.Manager.Instance.Game.PackList[i].RequireVersionNumber)
                {
                    continue;
                }

                GameObject pack = new GameObject();
                pack.name = "Package";
                // The wrapper's RectTransform lets it sit in the UI layout, and its localScale
                // scales the whole package set inside it.
                pack.AddComponent<RectTransform>().sizeDelta = new Vector2(1.0f, 1.0f);
                pack.transform.SetParent(transform);

                // The first pack starts at full size, packs already shown start at 0.7, and
                // unshown packs start at scale zero. An unshown pack stays invisible until
                // PackageScrollRect changes its scale.
                if (i != 0)
                {
                    if (Model.Manager.Instance.Game.PackList[i].Shown)
                    {
                        pack.transform.localScale = Vector3.one * 0.7f;
                    }
                    else
                    {
                        pack.transform.localScale = Vector3.zero;
                    }                    
                }
                else
                {
                    pack.transform.localScale = Vector3.one;
                }

                packageSets.Add(pack);
                // The set is created under the wrapper so that the wrapper's scale applies to it.
                GameObject packageSet = Instantiate(this.PackageSet, pack.transform);
                if(i == 0)
                {
                    // Only the first pack calls Wait here.
                    // PackageScrollRect.StartPlayableAnimation calls it for other packs.
                    packageSet.GetComponent<PackageSet>().Wait();
                }
                packageSet.GetComponent<PackageSet>()
                   .Pack = Model.Manager.Instance.Game.PackList[i];

                packageSet.GetComponent<PackageSet>()
                    .ShowNewBadge = !Model.Manager.Instance.Game.PackList[i].HideNewBadge;
            }
        }
    }
}
