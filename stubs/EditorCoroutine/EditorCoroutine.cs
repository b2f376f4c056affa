// Stand-in for the editor coroutine helper EditorCoroutine: runs the routine on a hidden object, one step a frame.
using System.Collections;
using UnityEngine;

public class EditorCoroutine : MonoBehaviour
{
    public static void Start(IEnumerator routine)
    {
        new GameObject("EditorCoroutine").AddComponent<EditorCoroutine>().StartCoroutine(routine);
    }
}
