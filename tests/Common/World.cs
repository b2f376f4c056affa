using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CAFU.Generics.Data.DataStore;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityModule.AnimationEventDispatcher;

/// <summary>Plays the parts of the scene files, the inspector, the animation clips and the content server.</summary>
static class World
{
    /// <summary>When the scene next loads, puts a root object with these components in it, as its scene file would.</summary>
    public static void Hold(string scene, params Type[] components) => Hold(scene, go => { foreach (var c in components) go.AddComponent(c); });

    /// <summary>When the scene next loads, puts a root object in it and lets fill build on it what its scene file holds.</summary>
    public static void Hold(string scene, Action<GameObject> fill)
    {
        UnityEngine.Events.UnityAction<Scene, LoadSceneMode> handler = null;
        handler = (s, _) =>
        {
            if (s.name != scene) return;
            SceneManager.sceneLoaded -= handler;
            var go = new GameObject(scene);
            SceneManager.MoveGameObjectToScene(go, s);
            fill(go);
        };
        SceneManager.sceneLoaded += handler;
    }

    /// <summary>Steps frames until the condition holds, for at most five seconds of real time (web requests take real time).</summary>
    public static bool Until(Func<bool> condition)
    {
        for (var end = DateTime.Now.AddSeconds(5); !condition(); Thread.Sleep(1))
        {
            if (DateTime.Now > end) return false;
            StandIn.Engine.Step();
        }
        return true;
    }

    public static bool Loaded(string scene) => SceneManager.History.Contains("+" + scene);

    /// <summary>Sets a serialized field.</summary>
    public static void Set(object target, string field, object value)
    {
        var t = target.GetType();
        while (t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly) == null) t = t.BaseType;
        t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly).SetValue(target, value);
    }

    /// <summary>An entity asset filled from JSON, put in the project's generic entity container.</summary>
    public static T Asset<T>(string json = "{}") where T : ScriptableObject
    {
        var asset = ScriptableObject.CreateInstance<T>();
        JsonUtility.FromJsonOverwrite(json, asset);
        var list = GenericEntityContainerDataStore.CreateDefaultInstance().EntityList;
        list.RemoveAll(x => x is T);
        list.Add(asset);
        return asset;
    }

    /// <summary>The clip's closing animation event on the object's dispatcher.</summary>
    public static void EndClip(Component c, string clip) =>
        c.GetComponent<GeneralDispatcher>().DispatchEnd(new AnimationEvent { animatorClipInfo = new AnimatorClipInfo { clip = new AnimationClip { name = clip } } });

    /// <summary>Answers every request with the body, the stand-in's web requests pointed here, until disposed.</summary>
    public sealed class Server : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        public Server(string body)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
            probe.Stop();
            listener.Prefixes.Add(url);
            listener.Start();
            Environment.SetEnvironmentVariable("STANDIN_HTTP_BASE", url);
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    var bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("STANDIN_HTTP_BASE", null);
            listener.Stop();
        }
    }
}
