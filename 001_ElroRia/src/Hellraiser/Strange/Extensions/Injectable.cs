using strange.extensions.mediation.impl;

namespace ElroRia.Hellraiser.Strange.Extensions
{
	/// <summary>
	/// Component whose [Inject] members are filled, and [PostConstruct] methods called, by the
	/// context when it wakes, without a mediator. Subclasses that override Awake, Start or OnDestroy
	/// call the base method.
	/// </summary>
	public class Injectable : View
	{
	}
}
