/*
 * Keeps one shared registry of resource entries, keyed by a generated key and filled on first
 * access from a per-platform text asset in which each line holds one serialized entry. Every entry
 * goes through Add, which settles key collisions by load type, version and localization. Lookups
 * by type and name build the key with the application id from the shared settings, and Find throws
 * when the key is absent. The Filter methods return new lists matched by load type and,
 * optionally, by a name pattern.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using ZennoVik.Settings;
using UnityEngine;
 namespace ZennoVik.Libraries {
  public class ResourceInformationList : Dictionary<string, ResourceInformation> {
    static ResourceInformationList _instance;
    public static ResourceInformationList instance {
      get {
        // The first read creates the list and loads it with an empty platform name, so
        // LoadResourceList picks the platform from the running player.
        if(_instance == null) {
          _instance = new ResourceInformationList();
          _instance.LoadResourceList(string.Empty);
        }
        return _instance;
      }
      // Assigning null makes the next read create and reload a fresh list.
      set => _instance = value;
    }
    /// <summary>
    /// Builds a new list on every read, so callers can change it without touching the dictionary.
    /// </summary>
    public List<ResourceInformation> list {
      get {
        var list = new List<ResourceInformation>();
        foreach(var pair in this) list.Add(pair.Value);
        return list;
      }
    }
    public void Add(ResourceInformation ri) {
      // On a duplicate key the existing entry stays when it is IncludeBinary and the new one is
      // AssetArchive or AssetBundle, when both are AssetArchive or both are AssetBundle and the
      // new version is lower, or when the old one is localized and the new one is not. Example: an
      // existing AssetBundle at version 3 ignores a new version 2 but is replaced by a new version
      // 3.
      if(Exists(ri.key)) {
        if(Find(ri.key).loadType == ResourceInformation.LoadType.IncludeBinary && ri.loadType ==
          ResourceInformation.LoadType.AssetArchive)
          return;
        if(Find(ri.key).loadType == ResourceInformation.LoadType.IncludeBinary && ri.loadType ==
          ResourceInformation.LoadType.AssetBundle)
          return;
        if(Find(ri.key).loadType == ResourceInformation.LoadType.AssetArchive && ri.loadType ==
          ResourceInformation.LoadType.AssetArchive && ri.version < Find(ri.key).version) return;
        if(Find(ri.key).loadType == ResourceInformation.LoadType.AssetBundle && ri.loadType ==
          ResourceInformation.LoadType.AssetBundle && ri.version < Find(ri.key).version) return;
        if(Find(ri.key).localized && !ri.localized) return;
      }
      this[ri.key] = ri;
    }

    public void AddByAssetPath(string platformName, string path) {
      var file = new FileInfo(path);
      var ri = new ResourceInformation(platformName, path);
      // Only these three extensions are added, and the comparison is case-sensitive.
      if(".prefab" == file.Extension || ".assetarchive" == file.Extension || ".unity3d" == file.Extension) Add(ri);
    }

    public void AddBySerializedString(string serializedString) {
      var ri = new ResourceInformation();
      ri.Deserialize(serializedString);
      Add(ri);
    }

    public bool Exists(string key) { return ContainsKey(key); }

    public bool Exists(ResourceInformation.ResourceType resourceType, string name) {
      return Exists(resourceType, name, SettingAbstract<ZennoVikSetting>.instance.ksApplicationId);
    }

    public bool Exists(ResourceInformation.ResourceType resourceType, string name, int applicationId) {
      return Exists(ResourceInformation.GenerateKey(resourceType, name, applicationId));
    }

    public ResourceInformation Find(string key) {
      // The key is split into digit, name and id only to build the error message, with the digit
      // mapped to a type name.
      if(!Exists(key)) {
        var m = Regex.Match(key, "^([0-9])\t([^-]*)\t(.*)$");
        var type = string.Empty;
        var name = m.Groups[2].Value;
        var applicationId = 0;
        int.TryParse(m.Groups[3].Value, out applicationId);
        switch(m.Groups[1].Value) {
          case "1":
            type = "SpriteSheet";
            break;
          case "2":
            type = "RawImage";
            break;
          case "3":
            type = "AudioItem";
            break;
          case "4":
            type = "Font";
            break;
          case "5":
            type = "Particle";
            break;
          case "6":
            type = "Animation";
            break;
        }
        throw new ZennoVikException("\"{0} ({1})\" does not exists in ResourceList.".Sprintf(name, type));
      }
      return this[key];
    }

    public ResourceInformation Find(ResourceInformation.ResourceType resourceType, string name) {
      return Find(resourceType, name, SettingAbstract<ZennoVikSetting>.instance.ksApplicationId);
    }

    public ResourceInformation Find(ResourceInformation.ResourceType resourceType, string name, int applicationId) {
      return Find(ResourceInformation.GenerateKey(resourceType, name, applicationId));
    }

    public List<ResourceInformation> Filter(ResourceInformation.LoadType loadType) {
      var filteredList = new List<ResourceInformation>();
      foreach(var ri in list) {
        if(loadType == ri.loadType) filteredList.Add(ri);
      }

      return filteredList;
    }

    public List<ResourceInformation> Filter(ResourceInformation.LoadType loadType, string sceneName) {
      // The scene name goes into the pattern unescaped and anchored at the start, so it matches
      // names that begin with it, ignoring case.
      return Filter(loadType, new Regex("^{0}".Sprintf(sceneName), RegexOptions.IgnoreCase));
    }

    public List<ResourceInformation> Filter(ResourceInformation.LoadType loadType, Regex regex) {
      var filteredList = new List<ResourceInformation>();
      foreach(var ri in list) {
        if(loadType == ri.loadType && regex.IsMatch(ri.name)) filteredList.Add(ri);
      }

      return filteredList;
    }

    public void LoadResourceList(string platformName = "") {
      // Clearing first means a reload drops every entry, including ones added by path or string.
      Clear();
      if(string.IsNullOrEmpty(platformName)) {
        // The editor always counts as Standalone, and other platforms keep an empty name.
        if(Application.isEditor || Application.platform == RuntimePlatform.WindowsPlayer ||
          Application.platform == RuntimePlatform.OSXPlayer)
          platformName = "Standalone";
        else if(Application.platform == RuntimePlatform.IPhonePlayer) platformName = "iOS";
        else if(Application.platform == RuntimePlatform.Android) platformName = "Android";
      }

      var resourceList = Resources.Load<TextAsset>("TextAssets/ResourceList/{0}".Sprintf(platformName));
      // A missing asset or empty text leaves the list empty.
      if(null == resourceList || string.IsNullOrEmpty(resourceList.text)) return;
      var rows = resourceList.text.Split(new[] {
        "\n"
      }, System.StringSplitOptions.RemoveEmptyEntries);
      // Trimming strips a trailing carriage return from each row.
      foreach(var row in rows) AddBySerializedString(row.Trim());
      resourceList = null;
    }
  }
}
