using UnityEngine;
using CAFU.Music.Data.DataStore;
using JalsaTia.Academy.Application.Enumerate;
using JalsaTia.Academy.Data.Entity;

namespace JalsaTia.Top.Data.DataStore
{
 /// <summary>
 /// 音声用DataStore
 /// </summary>
 public class MusicDataStore : MusicDataStoreSingle<MusicName, MusicEntity>
 {}
}
