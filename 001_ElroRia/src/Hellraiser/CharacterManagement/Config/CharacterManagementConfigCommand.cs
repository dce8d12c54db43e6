/*
 * Wires the character management feature into the injection and command system by overriding three
 * mapping hooks of AGameplayConfigCommand. It registers a single shared
 * CharacterManagementCallbacks instance that every server command below injects and dispatches on.
 * It also binds each client-side pre-server signal to its command, and pairs each server signal
 * and command with an identifier from the generated Commands list.
 */
using Opencoding.CommandHandlerSystem;
using ElroRia.Hellraiser.CharacterManagement.Commands;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Config;
using ElroRia.Hellraiser.CharacterManagement.Net.Commands;
using ElroRia.Hellraiser.Equipment.Commands;

namespace ElroRia.Hellraiser.CharacterManagement.Config
{
	class CharacterManagementConfigCommand : AGameplayConfigCommand
	{
		/// <summary>
		/// The server commands dispatch success and failure events through
		/// CharacterManagementCallbacks. Binding it as a singleton gives them and any listener the
		/// same instance.
		/// </summary>
		protected override  void MapInjectiorBindings()
		{
			// Inject pure c# classes as singleton
			injectionBinder.Bind< CharacterManagementCallbacks >().ToSingleton();
		}

		/// <summary>
		/// Binds the pre-server signals, one signal type to one command type each, through
		/// commandBinder rather than MapNetworkCommand.
		/// </summary>
		protected override  void MapCommandBindings()
		{
			commandBinder.Bind< DoHeroFusionPreServerSignal >().To<DoHeroFusionPreServerCommand>(); 
			commandBinder.Bind< DoChaosMergePreServerSignal >().To<DoChaosMergePreServerCommand>(); 
			commandBinder.Bind< DoEvolutionPreServerSignal >().To<DoEvolutionPreServerCommand>();
			commandBinder.Bind< HeroEquipItemPreServerSignal >().To<HeroEquipItemPreServerCommand>();
			commandBinder.Bind< HeroUnequipItemPreServerSignal >().To<HeroUnequipItemPreServerCommand>();
			commandBinder.Bind< SellEquipmentPreServerSignal>().To<SellEquipmentPreServerCommand>();
			commandBinder.Bind< UpgradeEquipmentPreServerSignal>().To<UpgradeEquipmentPreServerCommand>();
			commandBinder.Bind< HeroSwapItemPreServerSignal >().To<HeroSwapItemPreServerCommand>();
			commandBinder.Bind< HeroSellPreServerSignal >().To<HeroSellPreServerCommand>();	
		}

		/// <summary>
		/// Each identifier here matches the one the paired command's CreateRequest sends. For
		/// example, HeroCombination is used both here and in
		/// DoChaosMergeServerCommand.CreateRequest.
		/// </summary>
		protected override  void MapNetworkCommands()
		{
			MapNetworkCommand< DoHeroFusionServerSignal, DoHeroFusionServerCommand > (Hellraiser.Net.Generated.Commands.HeroFusion);
			MapNetworkCommand< DoChaosMergeServerSignal, DoChaosMergeServerCommand > (Hellraiser.Net.Generated.Commands.HeroCombination);
			MapNetworkCommand< DoEvolutionServerSignal, DoEvolutionServerCommand > (Hellraiser.Net.Generated.Commands.HeroEvolution);
			MapNetworkCommand< HeroEquipItemsSignal,HeroEquipItemServerCommand > (Hellraiser.Net.Generated.Commands.HeroEquipItems);
			MapNetworkCommand< HeroUnequipItemServerSignal, HeroUnequipItemServerCommand > (Hellraiser.Net.Generated.Commands.HeroUnequipItem);
			MapNetworkCommand< SellEquipmentServerSignal, SellEquipmentServerCommand > (Hellraiser.Net.Generated.Commands.SellEquipmentItem);
			// The upgrade signal and command pair with the LevelUpEquipmentItem identifier.
			MapNetworkCommand< UpgradeEquipmentServerSignal, UpgradeEquipmentServerCommand> (Hellraiser.Net.Generated.Commands.LevelUpEquipmentItem);
			MapNetworkCommand< HeroSwapItemServerSignal, HeroSwapItemServerCommand > (Hellraiser.Net.Generated.Commands.HeroSwapItem);
			MapNetworkCommand< HeroSellServerSignal, HeroSellServerCommand > (Hellraiser.Net.Generated.Commands.SellHero);
		}
	}
}
