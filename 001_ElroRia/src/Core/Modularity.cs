/*
 * Runs as a single persistent Unity component that owns the game's dependency container and module
 * manager and exposes them through static methods. The first read of any static member creates the
 * component on a new GameObject, and the constructor wires one DependencyManager in as mapper,
 * unmapper and provider. Service lookups, module installs and uninstalls all go through these
 * objects. Unity's Start triggers Initialize, which initializes every installed module and then
 * runs the queued ready callbacks once. Update, pause and destroy events from Unity are forwarded
 * to the module manager.
 */
using Core.Commons.Modularity;
using Core.Logging;
using UnityEngine;

namespace Core
{
  public class Modularity : MonoBehaviour
  {
    /// <summary>
    /// Created lazily by Instance and reset to null in OnDestroy, so the next access after
    /// destruction builds a fresh component.
    /// </summary>
    private static Modularity instance;
    private bool _initialized;
    private IModuleManager _moduleManager;
    private IModuleUnityCalls _moduleUnityCalls;
    private IDependencyMapper _dependencyMapper;
    private IDependencyUnmapper _dependencyUnmapper;
    private IDependencyProvider _dependencyProvider;

    private static ICoreLogger logger = CoreLoggerFactory.GetLogger<Modularity>();
    /// <summary>
    /// Filled by AddOnReadyCallback before initialization, run in insertion order by Initialize,
    /// then cleared.
    /// </summary>
    private readonly System.Collections.Generic.List<System.Action> _onReadyCallbacks = new System.Collections.Generic.List<System.Action>();

    /// <summary>
    /// One DependencyManager object fills all three dependency roles, so anything mapped through
    /// the mapper can be read back through the provider. The module manager receives those same
    /// three interfaces.
    /// </summary>
    protected Modularity()
    {
      var dependencyManager = new DependencyManager();
      _dependencyMapper = dependencyManager;
      _dependencyUnmapper = dependencyManager;
      _dependencyProvider = dependencyManager;

      var moduleManager = new ModuleManager(_dependencyMapper, _dependencyUnmapper, _dependencyProvider);
      _moduleManager = moduleManager;
      _moduleUnityCalls = moduleManager;
    }

    /// <summary>
    /// The GameObject is marked DontDestroyOnLoad, so scene loads keep the same instance and its
    /// registered services.
    /// </summary>
    public static Modularity Instance
    {
      get
      {
        if (instance == null)
        {
          GameObject go = new GameObject("Modularity");
          instance = go.AddComponent<Modularity>();

          DontDestroyOnLoad(go);
        }

        return instance;
      }
    }

    public static bool Initialized
    {
      get
      {
        return Instance._initialized;
      }

      private set
      {
        Instance._initialized = value;
      }
    }

    /// <summary>
    /// Replaces only the fields used by the static service methods. The module manager built in the
    /// constructor was given the original interfaces.
    /// </summary>
    public static void OverrideDependencyHandling(IDependencyMapper dependencyMapper, IDependencyUnmapper dependencyUnmapper, IDependencyProvider dependencyProvider)
    {
      Instance._dependencyMapper = dependencyMapper;
      Instance._dependencyUnmapper = dependencyUnmapper;
      Instance._dependencyProvider = dependencyProvider;
    }

    public static void OverrideModuleHandling(IModuleManager moduleManager, IModuleUnityCalls moduleUnityCalls)
    {
      Instance._moduleManager = moduleManager;
      Instance._moduleUnityCalls = moduleUnityCalls;
    }

    public static IModuleManager GetModuleManager()
    {
      return Instance._moduleManager;
    }

    public static void MapService<T>(object instance)
    {
      Instance._dependencyMapper.Map<T>(instance);
    }

    public static void MapService<T>(object instance, object mappingName)
    {
      Instance._dependencyMapper.Map<T>(instance, mappingName);
    }

    public static T GetService<T>()
    {
      // Checks first so a missing mapping fails with a message naming the type. A successful
      // lookup therefore calls Get twice.
      if (!HasService<T>()) throw new System.Exception(string.Format("Modularity has no mapping for type {0}", typeof(T)));

      return Instance._dependencyProvider.Get<T>();
    }

    public static T GetService<T>(object name)
    {
      if (!HasService<T>(name)) throw new System.Exception(string.Format("Modularity has no mapping for type {0} with name '{1}'", typeof(T), name));

      return Instance._dependencyProvider.Get<T>(name);
    }

    /// <summary>
    /// A mapping whose value is null counts as missing. For a non-nullable value type T the
    /// comparison is always true.
    /// </summary>
    public static bool HasService<T>()
    {
      return Instance._dependencyProvider.Get<T>() != null;
    }

    public static bool HasService<T>(object name)
    {
      return Instance._dependencyProvider.Get<T>(name) != null;
    }

    public void Initialize()
    {
      logger.Debug("Initializing Modularity " + CommonsModule.Version);

      // Guards against a second call, for example an explicit call followed by Start. The modules
      // would otherwise be initialized twice and the callbacks run again.
      if (_initialized)
      {
        logger.Warn("Already initialized Modularity once! Don't do it again!");

        return;
      }

      // Modules are initialized before the flag is set and before any ready callback runs, so
      // callbacks can rely on module services. If a callback throws, the remaining callbacks are
      // skipped and the list is not cleared.
      _moduleManager.InitializeAll();

      _initialized = true;

      logger.Debug("Modularity onReady callbacks triggering...");

      foreach (System.Action callback in _onReadyCallbacks)
      {
        callback();
      }

      _onReadyCallbacks.Clear();
    }

    public static void AddOnReadyCallback(System.Action callback)
    {
      // Once initialization has happened the queue is never read again, so a late callback would
      // silently never run; throwing makes that visible.
      if (Instance._initialized)
      {
        throw new System.Exception("You are adding callbacks way too late! Modularity was already initialized!");
      }

      Instance._onReadyCallbacks.Add(callback);
    }

    private void Update()
    {
      _moduleUnityCalls.Update();
    }

    private void Start()
    {
      Initialize();
    }

    private void OnApplicationPause(bool pauseStatus)
    {
      _moduleUnityCalls.OnApplicationPause(pauseStatus);
    }

    private void OnDestroy()
    {
      logger.Debug("OnDestroy called on Modularity");

      _moduleUnityCalls.OnDestroy();

      Modularity.instance = null;
    }

    public static T InstallModule<T>() where T : ICoreModule
    {
      return Instance._moduleManager.Install<T>();
    }

    public static T InstallModule<T>(object moduleName) where T : ICoreModule
    {
      return Instance._moduleManager.Install<T>(moduleName);
    }

    public static void UninstallModule<T>() where T : ICoreModule
    {
      Instance._moduleManager.Uninstall<T>();
    }

    public static void UninstallModule<T>(object moduleName) where T : ICoreModule
    {
      Instance._moduleManager.Uninstall<T>(moduleName);
    }
  }
}
