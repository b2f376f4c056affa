/*
 * Marks an area of a bowl as accepting or refusing falling fruit, set per instance in the
 * inspector.
 */
using UnityEngine;
using UnityEngine.Events;
using CAFU.Core.Presentation.View;
using JalsaTia.SolnoNex.Domain.Enumerates;
using JalsaTia.SolnoNex.Presentation.Presenter;

namespace JalsaTia.SolnoNex.Presentation.View.DropFruit
{
    public class Detection : MonoBehaviour, IView, IFruitCollidable
    {
        /// <summary>
        /// 落下物がシシコーンの器に入った時に受け入れるか.
        /// </summary>
        [SerializeField]
        private bool canAccept;

        public bool CanAccept => this.canAccept;

        /// <summary>
        /// Assigned by the owning Bowl at its start; before that it holds the enum's zero value.
        /// </summary>
        public PersonType PersonType { get; set; }
    }
}
