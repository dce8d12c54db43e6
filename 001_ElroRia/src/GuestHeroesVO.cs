/*
 * Wraps a slot-to-hero dictionary for the guest lineup; the property holds the caller's dictionary
 * itself, not a copy.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using UnityEngine;

public class GuestHeroesVO
{
    public GuestHeroesVO(Dictionary<int, ActorDataModel> heroesToShow)
    {
        Heroes = heroesToShow;
    }

    public Dictionary<int, ActorDataModel> Heroes { get; private set; }
}
