/*
 * Registers a new NotificationService as INotificationService under the given name, and
 * UnInitialize removes that mapping; the other module hooks do nothing.
 */
using Core.Commons.Modularity;

namespace Core.PushNotifications
{
	public class CoreNotificationsModule : ICoreModule
	{
		public const string Version = "1.0.0";

		public void Initialize(IDependencyMapper mapper, object name)
		{
			// A fresh service is created on each Initialize call.
			mapper.Map<INotificationService>(new NotificationService(), name);
		}

		public void ResolveModuleDependencies(IDependencyProvider provider, object name)
		{
		}

		public void UnInitialize(IDependencyUnmapper unmapper, object name)
		{
			unmapper.Unmap<INotificationService>(name);
		}

		public void Update()
		{
		}

		public void OnApplicationPause(bool pauseStatus)
		{
		}

		public void OnDestroy()
		{
		}
	}
}
