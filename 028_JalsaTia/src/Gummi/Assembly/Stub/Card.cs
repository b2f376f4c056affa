/*
 * Places gummi images into test tube objects and keeps them for later removal. Generate parents
 * each image under TestTubeList[X], raises it 58 units per Y and takes its sprite from
 * Root.Instance.CardSpriteList at the flavor's FlavorList index. ClearGeneratedGameObjectList
 * destroys every tracked object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JalsaTia.Gummi.Assembly.Stub{
public class Card : MonoBehaviour
{
    [SerializeField]
    private GameObject prefabGummi;
    
    public GameObject PrefabGummi
    {
        get { return prefabGummi;}
        set { prefabGummi = value;}
    }

    [SerializeField]
    private List<GameObject> testTubeList;

    public List<GameObject> TestTubeList
    {
        get { return testTubeList;}
        set { testTubeList = value;}
    }

    private List<GameObject> generatedGameObjectList = new List<GameObject>();
    
    public void Generate(JalsaTia.Gummi.Model.Gummi gummi)
    {
        GameObject go = UnityEngine.Object.Instantiate(PrefabGummi, TestTubeList[gummi.X].transform);
        RectTransform rectTransform = go.GetComponent<RectTransform>();
        // Y 3 places the image at y = 174 inside its tube.
        rectTransform.anchoredPosition = new Vector2(0, gummi.Y * 58);
        go.GetComponent<UnityEngine.UI.Image>().sprite = Root.Instance.CardSpriteList[JalsaTia.Gummi.Model.FlavorList.Instance.FindIndex(gummi.FlavorCode)];
        generatedGameObjectList.Add(go);
    }

    public void ClearGeneratedGameObjectList()
    {
        foreach(var x in generatedGameObjectList)
        {
            GameObject.Destroy(x);
        }

        // A fresh list replaces the old one, so destroyed objects are not tracked again.
        generatedGameObjectList = new List<GameObject>();
    }
}
}
