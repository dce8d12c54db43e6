/*
 * Holds two string constants naming the actor type and actor attack type.
 */
namespace ElroRia.Hellraiser.Actors.Common.Constants {
    internal class ActorBindingConst {
        public const string MY_ACTOR_TYPE = "myActorType";
        public const string MY_ACTOR_ATTACK_TYPE = "myActorAttackType";
    }
}
