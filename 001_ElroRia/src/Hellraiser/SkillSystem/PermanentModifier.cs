/*
 * A modifier that stays attached permanently and is switched on or off instead of expiring.
 * Setting IsActive enables or disables every BaseEffect in the command queue. Clone copies the
 * base modifier fields into a fresh instance.
 */
using QuabeTo.CommandSystem.Attributes;
using QuabeTo.CommandSystem.Commands;
using ElroRia.Hellraiser.SkillSystem.Effects;

namespace ElroRia.Hellraiser.SkillSystem
{
	[Node("Perminant Modifier", "A modifier applied permanantly.", 0xADA92F)]
	public class PermanentModifier : BaseModifier
	{
		private bool _isActive;

		/// <summary>
		/// The active flag is not copied, so a clone starts with _isActive false.
		/// </summary>
		public override IGameCommand Clone()
		{
			var clone = new PermanentModifier()
			{
				ID = ID,
				type = type,
				actorController = actorController,
				icon = icon,
				owner = owner,
				consumeOnEvent = consumeOnEvent,
				onChargeConsumed = onChargeConsumed,
				onRemoved = onRemoved,
				showIcon = showIcon
			};

			return clone;
		}

		public bool IsActive
		{
			get { return _isActive; }
			// _isActive is only written inside the loop, so a queue with no BaseEffect leaves the
			// flag unchanged.
			set
			{
				foreach (var cmd in commandQueue)
				{
					if (cmd is BaseEffect)
					{
						if (value)
						{
							(cmd as BaseEffect).Enable();
						}
						else
						{
							(cmd as BaseEffect).Disable();
						}

						_isActive = value;
					}
				}
			}
		}
	}
}
