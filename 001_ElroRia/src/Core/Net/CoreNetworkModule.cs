/*
 * Each Initialize builds the socket stack: a WebSocketConnection wrapped by LebaConnectionProtocol
 * inside a SocketService, mapped as ISocketService under the module name. UnInitialize only unmaps
 * it, and OnDestroy disposes it; ModuleManager.Uninstall calls OnDestroy right after UnInitialize.
 */
using Core.Commons.Modularity;
using UnityEngine;

namespace Core.Net
{
	/// <summary>
	/// Provides the ISocketService: LEBA framing over a web socket. Its frame update runs on every
	/// Modularity update.
	/// </summary>
	public class CoreNetworkModule : ICoreModule
	{
		public const string Version = "1.0.0";

		private ISocketService _socketService;

		public void Initialize(IDependencyMapper mapper, object name)
		{
			_socketService = new SocketService(new LebaConnectionProtocol(new WebSocketConnection()));
			mapper.Map<ISocketService>(_socketService, name);
		}

		public void ResolveModuleDependencies(IDependencyProvider provider, object name)
		{
		}

		public void UnInitialize(IDependencyUnmapper unmapper, object name)
		{
			unmapper.Unmap<ISocketService>(name);
		}

		public void Update()
		{
			// Null after OnDestroy, so an update that arrives later does nothing.
			if (_socketService != null)
			{
				_socketService.OnFrameUpdate(Time.deltaTime);
			}
		}

		public void OnApplicationPause(bool pauseStatus)
		{
		}

		public void OnDestroy()
		{
			if (_socketService != null)
			{
				_socketService.Dispose();
				_socketService = null;
			}
		}
	}
}
