/*
 * Shows the selected package's title sprite, indexing sprites by the numeric PackageType value, so
 * the list order must follow that enum.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Gummi.Assembly.Package_Stage{
public class TitlePackage : MonoBehaviour
{
    [SerializeField]
    private List<Sprite> sprites;

    public List<Sprite> Sprites
    {
        get { return sprites != null ? sprites : null;}
    }

    void Start()
    {
        GetComponent<Image>().sprite = Sprites[(int) JalsaTia.Gummi.Model.Manager.Instance.SelectedPackage.PackageType];
    }

    void Update()
    {
        
    }
}
}
