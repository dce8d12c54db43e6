namespace Core.Payment
{
	/// <summary>
	/// Game-side data attached to a payment package (e.g. what an in-game shop item costs).
	/// </summary>
	public interface IShopData
	{
	}
}
