/*
 * A single gummy image inside a test tube. TestTube sets FlavorCode, Row and Playable right after
 * instantiation, and Start uses them to name the object, position it and pick its sprite.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Gummi.Assembly.Package_Stage{
public class Gummi : MonoBehaviour
{
    [SerializeField]
    private List<Sprite> sprites;

    [SerializeField]
    private Sprite spriteNonPlayable;

    public string FlavorCode {get; set;}

    public int Row {get; set;}

    public bool Playable {get; set;}

    /// <summary>
    /// Codes map by position to the sprites list, so "green" selects sprites[3]. Both lists must
    /// keep the same order.
    /// </summary>
    List<string> spriteIndexes = new List<string>
    {
        "blue", "brown", "diamond", "green", "orange",
        "pink", "purple", "red", "vanilla", "yellow"
    };

    void Start()
    {
        name = string.Format("Gummi_{0:D2}", Row);

        RectTransform _rectTransform = GetComponent<RectTransform>();
        // Each row is 60 units higher than the one below, so Row 2 sits at y = 120.
        _rectTransform.anchoredPosition = new Vector2(0f, 60 * Row);

        if (Playable)
        {
            GetComponent<Image>().sprite = sprites[spriteIndexes.IndexOf(FlavorCode)];
            return;
        }

        GetComponent<Image>().sprite = spriteNonPlayable;
    }

    void Update()
    {
        
    }
}
}
