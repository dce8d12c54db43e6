/*
 * Holds a current HP and a MaxHP that is fixed after construction; both constructors start HP
 * equal to MaxHP, which defaults to 100.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.Actors.Common.VOs
{
    public class HealthVO
    {
        public HealthVO()
        {
            MaxHP = 100f; //set default
            HP = MaxHP; //default full health
        }

        public HealthVO(float maxHP)
        {
            MaxHP = maxHP;
            HP = MaxHP; //default full health
        }
        public float HP { get; set; }
        public float MaxHP { get; private set; }
    }
}
