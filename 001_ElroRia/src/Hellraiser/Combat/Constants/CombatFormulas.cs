/*
 * Turns actor stats into combat numbers: final damage, healing, reflected damage, lifesteal, a
 * crit or block multiplier and chance rolls. Stat values are percentages divided by 100 before
 * use, so 20 means 20 percent. CalculateFinalDamage applies piercing and immunity rules, then the
 * attack-versus-defence formula with its taken and done multipliers, then the bonus and a floor.
 * It ends with the crit or block factor it is given, the kind of value ResolveCritBlock returns.
 * The class keeps no state.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Balancing.Enums;
using UnityEngine;
using ElroRia.Hellraiser.SkillSystem.Enums;
using EvmeTro.RockyCore.Random;
using ElroRia.Hellraiser.Combat.Controllers;

namespace ElroRia.Hellraiser.Combat.Constants
{
    public class CombatFormulas
	{
		///<summary>
		///Gives a precision for the chance rolls.
		///</summary>
		private const int ROLL_PRECISION = 10000;
		/// <summary>
		/// Scales a 0 to 100 chance up to the ROLL_PRECISION range in RollPercentDice100.
		/// </summary>
		private const int ROLL_100_PRECISION = 100;

		/// <summary>
		/// Worked example: an attack stat of 400 with a 150 percent skill gives 600, and against
		/// defence 50 that is 600 * 120 / 150 = 480. With a taken multiplier of 1.1 and a done
		/// multiplier of 1.2 the damage becomes 633.6. With zero bonus and a crit factor of 1.5 the
		/// result is 950.4.
		/// </summary>
		public float CalculateFinalDamage( CombatToken pToken, ActorController defender, float skillAttackPercentage, int targetsAmount, EActionType actionType, int bonusDamage, float pCritBlockMultiplier )
		{
			ActorController attacker = pToken.Attacker;

			EAttackType attackType;
            attackType = attacker.AttackType;
			bool isImmuneToPiercing = defender.CombatStats.HasStatusEffect( EStatType.ImmuneToPiercing );
			bool isPiercing = attacker.CombatStats.HasStatusEffect( EStatType.Penetration );

			float piercingPercentage = attacker.CombatStats.GetStatTotalValue( EStatType.PiercingPercentage ) / 100.0f;

			if ( isImmuneToPiercing )
			{
				piercingPercentage = 0.0f;
				isPiercing = false;
			}
			else
			{
				// Piercing comes from a Penetration effect or from any positive
				// PiercingPercentage, and ImmuneToPiercing above cancels both.
				isPiercing = isPiercing ? isPiercing : piercingPercentage > 0.0f;
			}

			// Without piercing, any matching immunity ends the calculation with zero damage.
			if ( defender.CombatStats.HasStatusEffect( EStatType.ImmuneToAllDamage ) && !isPiercing )
			{
				return 0.0f;
			}

            if (attackType == EAttackType.Magical && defender.CombatStats.HasStatusEffect(EStatType.ImmuneToMagicalDamage) && !isPiercing)
            {
                return 0.0f;
            }

            if (attackType == EAttackType.Physical && defender.CombatStats.HasStatusEffect(EStatType.ImmuneToPhysicalDamage) && !isPiercing)
            {
                return 0.0f;
            }

			bool isIgnoreDefense = ( attacker.CombatStats.HasStatusEffect( EStatType.IgnoreDefense ) || 
				( pToken.SkillAssignment == ESkillAssignment.NormalAttack && 
					attacker.CombatStats.HasStatusEffect( EStatType.IgnoreDefenseAutoAttackOnly ) ) );

			float attack = 0f;
            attack = attacker.CombatStats.GetStatTotalValue(attacker.CombatStats.AttackType) * ( skillAttackPercentage / 100.0f );
			
			// When defence is ignored, GetStatModifiersValue replaces the defender's total
			// Defense.
			float defence = isIgnoreDefense ? 
				defender.CombatStats.GetStatModifiersValue( EStatType.Defense ) :
				defender.CombatStats.GetStatTotalValue( EStatType.Defense );

			float damageTakenModifier = CalculateDamageTakenMultiplier( defender, attacker.AttackType, targetsAmount, false );
			float damageDoneModifier = CalculateDamageDoneMultiplier( attacker, pToken.SkillAssignment, actionType, defender.IsPreyTarget );

			float damage = CalculateDamage( attack, defence, damageTakenModifier, damageDoneModifier );

			// A defender immune to the hit takes only the piercing share, so 500 damage at 30
			// percent piercing becomes 150 before the crit or block factor, skipping the bonus and
			// floor. Piercing from Penetration alone, with a zero percentage, reaches none of
			// these branches and goes on to the full damage path below.
			if ( defender.CombatStats.HasStatusEffect( EStatType.ImmuneToAllDamage ) && piercingPercentage > 0.0f )
			{
				return damage * piercingPercentage * pCritBlockMultiplier;
			}
            if (attackType == EAttackType.Magical && defender.CombatStats.HasStatusEffect(EStatType.ImmuneToMagicalDamage) && piercingPercentage > 0.0f)
            {
                return damage * piercingPercentage * pCritBlockMultiplier;
            }

            if (attackType == EAttackType.Physical && defender.CombatStats.HasStatusEffect(EStatType.ImmuneToPhysicalDamage) && piercingPercentage > 0.0f)
            {
                return damage * piercingPercentage * pCritBlockMultiplier;
            }

			// The floor is 5 percent of the attacker's base attack stat, so a base of 400 keeps
			// the result at 20 or more before the crit or block factor, which can still lower it.
			damage = Mathf.Max( damage + bonusDamage, attacker.CombatStats.GetStatBaseValue( attacker.CombatStats.AttackType ) * 0.05f );

			return damage * pCritBlockMultiplier;
		}

		private float CalculateDamage( float attack, float defense, float damageTakenModifier, float damageDoneModifier)
		{
			// Defence divides the attack: 0 defence gives 1.2 times attack, and 100 defence gives
			// 0.6 times.
			return attack * 120.0f / ( 100.0f + defense ) * damageTakenModifier * damageDoneModifier;
		}

		/// <summary>
		/// Sums the defender's total, attack-type and, for hits on more than one target, area
		/// damage-taken percentages, so 10 + 20 + 0 gives 1.3. The result is clamped at 0, so a sum
		/// below -100 removes all damage.
		/// </summary>
		private float CalculateDamageTakenMultiplier( ActorController defender, EAttackType attackType, int targetsAmount, bool pIsPiercing )
		{
			float totalDamageTaken = defender.CombatStats.GetStatTotalValue( EStatType.TotalDamageTaken );

			if(pIsPiercing)
				return Mathf.Clamp( 1f + ( totalDamageTaken / 100.0f ), 0.0f, float.MaxValue );

			float attackTypeTaken = 0.0f;
			switch( attackType )
			{
				case EAttackType.Magical:
					attackTypeTaken = defender.CombatStats.GetStatTotalValue( EStatType.MagicalDamageTaken );
					break;
				case EAttackType.Physical:
					attackTypeTaken = defender.CombatStats.GetStatTotalValue( EStatType.PhysicalDamageTaken );
					break;
			}

			float aoETaken = 0.0f;
			if( targetsAmount > 1 )
			{
				aoETaken = defender.CombatStats.GetStatTotalValue( EStatType.AoEDamageTaken );
			}

			return Mathf.Clamp( 1f + ( totalDamageTaken + attackTypeTaken + aoETaken ) / 100.0f, 0.0f, float.MaxValue );
		}

		/// <summary>
		/// Adds the attacker's total and attack-type damage percentages. It also adds the
		/// interactive-skill bonus for Skill1 or Skill2, the counter-attack bonus for retaliations
		/// and the prey bonus against prey targets, so 10 + 15 + 25 gives 1.5.
		/// </summary>
		private float CalculateDamageDoneMultiplier( ActorController attacker, ESkillAssignment pSkillAssignment, EActionType actionType, bool pIsPreyAttack )
		{
			float totalDamageDone = attacker.CombatStats.GetStatTotalValue( EStatType.TotalDamage );

			float attackTypeDone = 0.0f;
			switch( attacker.AttackType )
			{
				case EAttackType.Magical:
					attackTypeDone = attacker.CombatStats.GetStatTotalValue( EStatType.MagicalDamage );
					break;
				case EAttackType.Physical:
					attackTypeDone = attacker.CombatStats.GetStatTotalValue( EStatType.PhysicalDamage );
					break;
			}

			float skillDone = 0f;
			if ( pSkillAssignment == ESkillAssignment.Skill1 || pSkillAssignment == ESkillAssignment.Skill2 )
			{
				skillDone = attacker.CombatStats.GetStatTotalValue( EStatType.InteractiveSkillTotalDamage );
			}

			float retaliationDoneBonus = 0f;
			if ( actionType == EActionType.Retaliation )
			{
				retaliationDoneBonus = attacker.CombatStats.GetStatTotalValue( EStatType.CounterAttackDamage );
			}

			float preyTargetDamage = 0f;
			if ( pIsPreyAttack )
			{
				preyTargetDamage = attacker.CombatStats.GetStatTotalValue( EStatType.PreyDamage );
			}

			return 1f + ( totalDamageDone + attackTypeDone + skillDone + retaliationDoneBonus + preyTargetDamage ) / 100.0f;
		}

		/// <summary>
		/// The two percentages multiply: 100 base with 20 healing done and -10 healing taken gives
		/// 100 * 1.2 * 0.9 = 108.
		/// </summary>
		public float CalculateHealing( float baseValue, ActorController caster, ActorController target )
		{
			float healingDonePercentage = caster.CombatStats.GetStatTotalValue( EStatType.HealingDone ) / 100.0f;
			float healingDoneMultiplier = 1f + healingDonePercentage;
			
			float healingTakenPercentage = target.CombatStats.GetStatTotalValue( EStatType.HealingTaken ) / 100.0f;
			float healingTakenMultiplier = 1f + healingTakenPercentage;
			
			return baseValue * healingDoneMultiplier * healingTakenMultiplier;
		}

		/// <summary>
		/// target is the actor whose ReflectDamage stat sets the share, so 200 damage at 25 percent
		/// reflects 50.
		/// </summary>
		public float CalculateReflectDamage( float damage, ActorController target )
		{
			return damage * ( target.CombatStats.GetStatTotalValue( EStatType.ReflectDamage ) / 100.0f );
		}

		/// <summary>
		/// New Lifesteal Formula: Damage * attackers LifeSteal
		/// </summary>
		public float CalculateLifeSteal( float damage, ActorController attacker, float attackLifesteal )
		{
			// The attacker's stat and the attack's own lifesteal are added before the clamp at 0,
			// so 300 damage with 10 + 5 percent gives 45.
			float attackerLifeSteal = attacker.CombatStats.GetStatTotalValue( EStatType.LifeSteal );
			float lifeSteal = attackerLifeSteal + attackLifesteal;

			return damage * Mathf.Clamp( lifeSteal / 100.0f, 0.0f, float.MaxValue );
		}

		/// <summary>
		/// Forced effects decide first: a forced crit without a forced block returns the crit
		/// multiplier, and a forced block without a forced crit returns the block multiplier.
		/// Otherwise crit and block are rolled from CriticalChance and BlockChance, and rolling
		/// both or neither gives 1. CriticalDamage 150 gives 1.5, and BlockAmount 50 gives 0.5.
		/// </summary>
		public float ResolveCritBlock( ActorController attacker, ActorController defender, ESkillAssignment skillAssignment )
		{
			bool isCrit = attacker.CombatStats.HasStatusEffect( EStatType.AlwaysCrit );
			bool isBlock = defender.CombatStats.HasStatusEffect( EStatType.AlwaysBlock );

			float alwaysCritBelow = attacker.CombatStats.GetStatTotalValue( EStatType.AlwaysCritHealthBelow );
			float maxHealth = attacker.CombatStats.GetStatTotalValue( EStatType.MaxHealth );

			if(!isCrit)
			{
				if ( skillAssignment == ESkillAssignment.NormalAttack && attacker.CombatStats.HasStatusEffect( EStatType.AlwaysCritChanceAutoAttackOnly ) )
				{
					isCrit = true;
				}
				// Health at or below the AlwaysCritHealthBelow share of max health forces a crit:
				// 250 of 1000 against a stat of 30 gives 0.25 <= 0.3.
				if ( attacker.CombatStats.Health / maxHealth <= alwaysCritBelow / 100f )
				{
					isCrit = true;
				}
			}

			float modifier = 1.0f;
			float critMultiplier = attacker.CombatStats.GetStatTotalValue( EStatType.CriticalDamage ) / 100.0f;
			float blockMultiplier = defender.CombatStats.GetStatTotalValue( EStatType.BlockAmount ) / 100.0f;

			if ( !ResolveCritBlockState( isCrit, isBlock, out modifier, critMultiplier, blockMultiplier ) )
			{
				bool dceRolledCrit = RollChance( attacker, EStatType.CriticalChance );
				bool dceRolledBlock = RollChance( defender, EStatType.BlockChance );

				ResolveCritBlockState( dceRolledCrit, dceRolledBlock, out modifier, critMultiplier, blockMultiplier );
			}
			
			return modifier ;
		}

		/// <summary>
		/// Returns true only when exactly one of crit and block is set, and leaves modifier at 1
		/// otherwise.
		/// </summary>
		private bool ResolveCritBlockState( bool isCrit, bool isBlock, out float modifier, float critDamage, float blockAmount )
		{
			if( isCrit && !isBlock )
			{
				modifier = critDamage;
				return true;
			}
			else if( !isCrit && isBlock )
			{
				modifier = blockAmount;
				return true;
			}
			modifier = 1.0f;
			return false;
		}

		/// <summary>
		/// Makes a dice roll to determine if the actor, with the given stat (i.e. Chance) actually makes the action, or not.
		/// </summary>
		public bool RollChance( ActorController actor, EStatType pChanceStat )
		{
			// A chance stat of 25 is compared as 2500 against a roll in the 0 to ROLL_PRECISION
			// range, about 25 percent.
			float chance = actor.CombatStats.GetStatTotalValue( pChanceStat );
			return RollPercentDice100( chance );
		}

		public bool RollChanceExtraAttack( ActorController actor )
		{
			float initiative = actor.CombatStats.GetStatTotalValue( EStatType.Initiative ) / 100.0f;
			return RollPercentDice100( initiative );
		}

		public static bool RollPercentDice( float failureBorder )
		{
			// failureBorder is a fraction, so 0.3 becomes 3000 against the roll, about 30 percent.
			float roll = NewSimpleRandom.NextInt( 0, ROLL_PRECISION );
			return roll < failureBorder * 10000f;
		}
        
        public static bool RollPercentDice100(float failureBorder)
        {
            float roll = NewSimpleRandom.NextInt( 0, ROLL_PRECISION );
            return roll < failureBorder * ROLL_100_PRECISION;
        }
    }
}
