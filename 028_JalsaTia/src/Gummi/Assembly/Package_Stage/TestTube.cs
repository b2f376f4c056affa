/*
 * Holds one tube's gummies: CreateGummi clones the gummi prefab as a child and passes its flavor,
 * row and playable flag, which Gummi.Start reads.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Gummi.Assembly.Package_Stage{
public class TestTube : MonoBehaviour
{
    [SerializeField]
    private GameObject prefabGummi;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void CreateGummi(string flavorCode, int row, bool playable)
    {
        var gummi = GameObject.Instantiate<GameObject>(prefabGummi, transform).GetComponent<Gummi>();
        gummi.FlavorCode = flavorCode;
        gummi.Row = row;
        gummi.Playable = playable;
    }
}
}
