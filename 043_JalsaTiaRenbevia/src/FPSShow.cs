/*
 * Draws the FPSCounter reading in a yellow box at the top-left of the screen through IMGUI,
 * rounded to two decimals with halves rounded away from zero.
 */
using UnityEngine;
using System;

public class FPSShow : MonoBehaviour
{
    private static FPSShow instance = null;
    public static FPSShow Instance
    {
        get
        {
            // The first access creates a new GameObject carrying this component, and later
            // accesses return that same one.
            if ( instance == null )
            {
                // インスタンス生成
                GameObject obj = new GameObject();
                instance = obj.AddComponent< FPSShow >();
                obj.name = "Singleton - " + typeof( FPSShow );
            }

            return instance;
        }
        private set
        {}
    }

    public void Initialize(
        bool isDontDestroyGameObject = true)
    {
        // DontDestroy
        if (!isDontDestroyGameObject) { return; }
        DontDestroyOnLoad(gameObject);
    }

    void OnGUI()
    {
        GUI.contentColor = Color.yellow;
        GUI.Box(new Rect(10, 10, 100, 30), "FPS: " + Math.Round(FPSCounter.Current.Value, 2, MidpointRounding.AwayFromZero));
    }
}
