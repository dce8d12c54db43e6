namespace Elroria.Core.Tracking
{
	/// <summary>
	/// Where a player's written feedback came from; sent as its number in the Feedback event.
	/// </summary>
	public enum FeedbackSource
	{
	}
}
