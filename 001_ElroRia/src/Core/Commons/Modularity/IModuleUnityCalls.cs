namespace Core.Commons.Modularity
{
	/// <summary>
	/// The engine calls that Modularity forwards to every installed module.
	/// </summary>
	public interface IModuleUnityCalls
	{
		void Update();
		void OnApplicationPause(bool pauseStatus);
		void OnDestroy();
	}
}
