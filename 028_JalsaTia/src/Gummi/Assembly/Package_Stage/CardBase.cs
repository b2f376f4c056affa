/*
 * Sets the card background sprite once in Start from Playable, which Card assigns right after
 * instantiating it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JalsaTia.Gummi.Assembly.Package_Stage{
public class CardBase : MonoBehaviour
{
    [SerializeField]
    private Sprite spritePlayable;

    public Sprite SpritePlayable
    {
        get { return spritePlayable == null ? null : spritePlayable; }
    }

    [SerializeField]
    private Sprite spriteNonPlayable;

    public Sprite SpriteNonPlayable
    {
        get { return spriteNonPlayable == null ? null : spriteNonPlayable; }
    }

    public bool Playable {get; set;}

    void Start()
    {
        // Playable uses the playable sprite; every other case falls through to the non-playable
        // one.
        if (Playable)
        {
            GetComponent<Image>().sprite = SpritePlayable;
            return;
        }

        GetComponent<Image>().sprite = SpriteNonPlayable;
    }

    void Update()
    {
        
    }
}
}
