namespace ElroRia.Hellraiser.SkillSystem.Commands
{
 public enum EConsumableEvents
 {
   /// <summary>
   /// Only Default has a fixed number. The rest count up from it, so inserting a member renumbers
   /// every later one; add new members at the end.
   /// </summary>
   Default                           = 0,

   // Combat Events
   OnRevive,								// called in OnReviveAction (used for ally & self)
   OnBeforeAutoAttack,					    // called in OnBeforeAutoAttackAction (used for actor & enemy)
   OnEnemyDeath,					        // called in OnEnemyDeathAction
   OnAllyDeath,					            // called in OnAllyDeathAction
   OnTakeDamage,						    // called in OnTakeDamageAction
   OnAfterAutoAttack,						// called in OnAfterAutoAttackAction (used for actor & enemy)
   OnDeath,                                // called in OnDeathAction
   OnAfterInteractableSkill,				// called in OnAfterInteractableSkillAction (used for actor & enemy)
   OnSurvivor,						        // called in OnSurvivorAction
   OnReviveChanceRollPassed,				// called in OnReviveChanceRollAction

   // Debuff Events
   OnDoomApplicationRollPassed,				// called in OnDoomApplicationRollAction
   OnRemoveAllDebuffsRollPassed,			// called in OnRemoveAllDebuffsRollAction
 }
}
