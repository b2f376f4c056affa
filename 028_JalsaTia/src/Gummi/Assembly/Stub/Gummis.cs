/*
 * Places UnityJellySprite gummies at fixed local positions and tracks them. Generate picks the
 * position from the X and Y tables and the sprite from Root.Instance.MainSpriteList by FlavorList
 * index; ClearGeneratedGameObjectList destroys all of them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Gummi.Assembly.Stub{
public class Gummis : MonoBehaviour
{
    [SerializeField]
    private GameObject prefabGummi;

    public GameObject PrefabGummi
    {
        get { return prefabGummi;}
        set { prefabGummi = value;}
    }

    /// <summary>
    /// Three columns and four rows, so X must be 0–2 and Y 0–3. For example, X 1 and Y 2 give
    /// (2.05, -0.954, 0).
    /// </summary>
    private static readonly List<float> POSITION_X_LIST = new List<float>{-3.545f, 2.05f, 7.655f};
    private static readonly List<float> POSITION_Y_LIST = new List<float>{-4.834f, -2.378f, -0.954f, 0.815f};

    private List<GameObject> generatedGameObjectList = new List<GameObject>();

    public void Generate(JalsaTia.Gummi.Model.Gummi gummi)
    {
        GameObject go = GameObject.Instantiate(PrefabGummi, transform);
        go.transform.localPosition = new Vector3(POSITION_X_LIST[gummi.X], POSITION_Y_LIST[gummi.Y], 0);
        // The sprite goes into the jelly sprite's m_Sprite field rather than an Image component.
        go.GetComponent<UnityJellySprite>().m_Sprite = Root.Instance.MainSpriteList[JalsaTia.Gummi.Model.FlavorList.Instance.FindIndex(gummi.FlavorCode)];
        generatedGameObjectList.Add(go);
    }

    public void ClearGeneratedGameObjectList()
    {
        foreach(var x in generatedGameObjectList)
        {
            GameObject.Destroy(x);
        }

        generatedGameObjectList = new List<GameObject>();
    }
}
}
