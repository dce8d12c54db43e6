namespace ElroRia.Hellraiser.Combat.Constants
{
	/// <summary>
	/// Formation ids: 0 is the PvE adventure-mode formation, 1 the PvP formation.
	/// </summary>
	public class FormationConstants
	{
		public const int PVE_ADVENTUREMODE_FORMATION = 0;
		public const int PVP_FIGHTING_IT_FORMATION = 1;
	}   //End class FormationConstants
} //End namespace ElroRia.Hellraiser.Combat.Constants
