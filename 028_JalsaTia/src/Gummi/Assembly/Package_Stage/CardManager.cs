/*
 * Creates one Card per stage of the selected package, in list order, giving each its index, stage
 * and preceding stage for unlocking and layout.
 */
using System;
using UnityEngine;

namespace JalsaTia.Gummi.Assembly.Package_Stage{
public class CardManager : MonoBehaviour
{
    [SerializeField]
    private GameObject prefabCard;

    void Start()
    {
        for (int i = 0; i < JalsaTia.Gummi.Model.Manager.Instance.SelectedPackage.StageList.Count; i++)
        {
            Card card = GameObject.Instantiate<GameObject>(prefabCard, transform).GetComponent<Card>();
            card.Index = i;
            card.Stage = JalsaTia.Gummi.Model.Manager.Instance.SelectedPackage.StageList[i];

            // The first card gets no PrevStage, which Card treats as always playable.
            if (0 < i)
            {
                card.PrevStage = JalsaTia.Gummi.Model.Manager.Instance.SelectedPackage.StageList[i - 1];
            }
        }
    }

    void Update()
    {
        
    }
}
}
