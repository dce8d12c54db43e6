/*
 * Indexes evolution balancing by star rating and maps each faction to the currency it pays
 * evolution costs in. GetCost and IsEvolveMaterial answer from these tables, so they only reflect
 * data after ProcessNewData has cleared and refilled all three.
 */
namespace ElroRia.Hellraiser.BalancingData.Models
{
    using System.Collections.Generic;

    using Account.VOs;

    using Balancing.Enums;

    using Helpers.DataStructures;

    using Models.Generated;

    using SimpleLogger;

    public class EvolutionBalancingModel : ABalancingModel
    {

        #region Fields

        private Dictionary<int, BalancingEvolution> evolutions = new Dictionary<int, BalancingEvolution>();

        /// <summary>
        /// Keyed by star rating; the value is the cost amount, whose currency is chosen per
        /// faction.
        /// </summary>
        private Dictionary<int, int> evolutionCosts = new Dictionary<int, int>();

        private readonly Dictionary<EFactionType, int> upgradeCurrenciesByFactionType = new Dictionary<EFactionType, int>();

        #endregion Fields

        #region Methods

        protected override void ProcessNewData()
        {
            this.evolutions.Clear();
            this.evolutionCosts.Clear();
            this.upgradeCurrenciesByFactionType.Clear();

            foreach (var evolution in this.data.Evolutions)
            {
                // A star rating that repeats in the data makes Add throw.
                this.evolutions.Add(evolution.stars, evolution);
                this.evolutionCosts.Add(evolution.stars, evolution.costFamilyCurrency);
            }

			for(int i=0 ; i<this.data.ActorFamilyCurrencies.Count ; ++i)
			{
				// Two rows that convert to the same faction make Add throw.
				this.upgradeCurrenciesByFactionType.Add(ProtoDataMapper.ConvertFactionType(this.data.ActorFamilyCurrencies[i].factionID), this.data.ActorFamilyCurrencies[i].currencyID);
			}


		}

		#region Actor Evolution

		/// <summary>
		/// The amount comes from the star rating and the currency id from the faction. An unknown
		/// rating logs an error and returns null. A known rating with an unmapped faction throws
		/// KeyNotFoundException.
		/// </summary>
		public Currency GetCost(int starRating, EFactionType factionType)
		{
			if(this.evolutionCosts.ContainsKey(starRating))
			{
				return new Currency(this.upgradeCurrenciesByFactionType[factionType], this.evolutionCosts[starRating]);
			}

			LoggerUtil.LogError(LoggerTags.EQUIPMENT, "Can't find cost for Evolution with start rating: " + starRating);
			return null;
		}

		/// <summary>
		/// Finds the first material with the given actor id and returns whether its converted class
		/// equals evolveClassType; later entries with the same id are not checked. An unknown
		/// rating or no matching material returns false.
		/// </summary>
		public bool IsEvolveMaterial(int evolveStarRating, EClassType evolveClassType, int materialDefinitionID)
		{
            if (!this.evolutions.ContainsKey(evolveStarRating))
            {
                return false;
            }

			for(int i = 0 ; i < this.evolutions[evolveStarRating].EvolutionMaterial.Count ; ++i)
			{
                BalancingEvolutionMaterial material = this.evolutions[evolveStarRating].EvolutionMaterial[i];

                if (material.evolutionMaterialActorId == materialDefinitionID)
                {
                    return evolveClassType == ProtoDataMapper.ConvertClassType(material.classType);
                }
			}

            return false;
		}

		#endregion Actor Evolution

        #endregion Methods

    }
}
