/*
 * Pumps registered BackgroundWorker objects from the Unity frame loop. Each Update calls every
 * worker's Update and then drops the workers whose IsBusy is false. Workers are keyed by
 * GetName(), so calling Observe with a name already present replaces the earlier worker.
 */
using System.Collections.Generic;

using UnityEngine;

using ZennoVik.Utilities;
using ZennoVik.Libraries;

namespace ZennoVik.Libraries
{
    public class ThreadObserver : SingletonMonoBehaviour<ThreadObserver>
    {
        private Dictionary<string, BackgroundWorker> _backgroundWorkerMap;
        public Dictionary<string, BackgroundWorker> backgroundWorkerMap
        {
            get
            {
                // The map is created on first access and again after the setter stores null, so
                // reads through this property never return null.
                if (null == _backgroundWorkerMap)
                {
                    _backgroundWorkerMap = new Dictionary<string, BackgroundWorker>();
                }
                return _backgroundWorkerMap;
            }
            set
            {
                if (_backgroundWorkerMap != value)
                {
                    _backgroundWorkerMap = value;
                }
            }
        }
        
        public void Update()
        {
            if (backgroundWorkerMap.Count == 0)
            {
                return;
            }

            // Finished keys are collected first and removed in a second loop, because removing
            // from a Dictionary while enumerating it throws.
            var finishedWorkerList = new List<string>();
            foreach (var keyValue in backgroundWorkerMap)
            {
                keyValue.Value.Update();
                if (false == keyValue.Value.IsBusy)
                {
                    finishedWorkerList.Add(keyValue.Key);
                }
            }

            foreach (var workerName in finishedWorkerList)
            {
                backgroundWorkerMap.Remove(workerName);
            }
        }
        
        public void Observe(BackgroundWorker backgroundWorker)
        {
            backgroundWorkerMap[backgroundWorker.GetName()] = backgroundWorker;
        }
    }
}
