using System;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.command.api;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Levels.Transition.Enums;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Levels.Common.Models
{
    /// <summary>
    /// Model which keeps data around the level transition process
    /// </summary>
    public class LevelTransitionModel
    {
        /// <summary>
        /// Gets or sets the name of the next level
        /// </summary>
        /// <value>The name of the next level.</value>
        public string NextLevel { get; set; }

        /// <summary>
        /// Gets or sets the name of the current level
        /// </summary>
        /// <value>The name of the current level.</value>
        public string CurrentLevel { get; set; }

        /// <summary>
        /// Any operation will be consumed and removed post transition.
        /// This implies that every operation should be [Retain]ed and [Release]d
        /// at the appropriate times in the lifecycle of the server operation.
        /// </summary>
        private readonly Dictionary<Type, IList<ICommand>> postTransitionOperations = new Dictionary<Type, IList<ICommand>>();

        /// <summary>
        /// Static and shared by all instances, so consumers with nothing queued get a result
        /// without a new list being made.
        /// </summary>
        private static readonly IEnumerable<ICommand> EMPTY_COMMAND_LIST = new List<ICommand>();

        private Dictionary<ETransitionDataType, object> data = new Dictionary<ETransitionDataType, object>();

        /// <summary>
        /// Keep insertion order; the Add methods reject duplicates with a linear scan.
        /// </summary>
        private readonly List<string> bundlesToLoad = new List<string>();
        private readonly List<string> resourcesToPreCache = new List<string>();

        /// <summary>
        /// Add item to the cached resources list
        /// </summary>
        /// <param name="pPath">the path of the item</param>
        public void AddResourceToPreCache(string pPath)
        {
            if (resourcesToPreCache.Contains(pPath))
            {
                return;
            }
            resourcesToPreCache.Add(pPath);
        }

        /// <summary>
        /// Add bundle to the list of bundles to be loaded
        /// </summary>
        /// <param name="pPath">the path of the item</param>
        public void AddBundleToLoad(string pPath)
        {
            if (bundlesToLoad.Contains(pPath))
            {
                return;
            }
            bundlesToLoad.Add(pPath);
        }

        /// <summary>
        /// Retrieve a list of all bundles to be loaded
        /// </summary>
        /// <returns>
        /// List<string> of all bundles to be loaded
        /// </returns>
        public List<string> GetBundlesToLoad()
        {
            // Returns the model's own list, not a copy, so a later clear also empties the list the
            // caller holds.
            return bundlesToLoad;
        }

        /// <summary>
        /// Retrieve a list of all resources to be pre-cached
        /// </summary>
        /// <returns>
        /// List<string> of all resources to be pre-cached
        /// </returns>
        public List<string> GetResourcesToPreCache()
        {
            return resourcesToPreCache;
        }

        /// <summary>
        /// Clean the list of bundles to be loaded
        /// </summary>
        public void ClearBundlesToLoad()
        {
            bundlesToLoad.Clear();
        }

        /// <summary>
        /// Clean the list of resources to be pre-cached
        /// </summary>
        public void ClearResourcesToPreCache()
        {
            resourcesToPreCache.Clear();
        }

        /// <summary>
        /// Number of Post Transition Operation Types
        /// </summary>
        public int QueuedPostTransitionTypes
        {
            get { return postTransitionOperations.Count; }
        }

        /// <summary>
        /// Number of Post Transition Operations
        /// </summary>
        public int QueuedPostTransitionOps
        {
            // Counts operations across all types: two types with 3 and 1 operations give 4 here
            // and 2 for QueuedPostTransitionTypes.
            get { return postTransitionOperations.Sum(pair => pair.Value.Count); }
        }

        /// <summary>
        /// Adds the post transition operation.
        /// </summary>
        /// <param name="consumer">Consumer</param>
        /// <param name="op">Op</param>
        public void AddPostTransitionOp(Type consumer, ICommand op)
        {
            // Operations under one consumer keep their adding order; the same operation can be
            // added twice.
            if (postTransitionOperations.ContainsKey(consumer))
            {
                postTransitionOperations[consumer].Add(op);
            }
            else
            {
                postTransitionOperations.Add(consumer, new List<ICommand>
                {
                    op
                });
            }
        }

        /// <summary>
        /// Consumers the post transition operations.
        /// </summary>
        /// <returns>The post transition operations.</returns>
        /// <param name="consumer">Consumer.</param>
        public IEnumerable<ICommand> ConsumePostTransitionOps(Type consumer)
        {
            // The entry is removed, so a second consume for the same type returns the empty list;
            // the returned list is no longer held by the model.
            IEnumerable<ICommand> result = null;

            if (postTransitionOperations.ContainsKey(consumer))
            {
                result = postTransitionOperations[consumer];
                postTransitionOperations.Remove(consumer);
            }
            else
            {
                result = EMPTY_COMMAND_LIST;
            }

            return result;
        }

        public LevelTransitionModel SetData(ETransitionDataType type, object value)
        {
            // Overwrites any earlier value; returns this so calls can be chained.
            data[type] = value;

            return this;
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <returns>The data.</returns>
        /// <param name="type">Type.</param>
        public object GetData(ETransitionDataType type)
        {
            // A missing type logs and returns null; a stored null also returns null, without
            // logging.
            if (data.ContainsKey(type))
            {
                return data[type];
            }

            LoggerUtil.LogError(LoggerTags.LOAD, "Can´t find the Transition Data for type: " + type);
            return null;
        }

        /// <summary>
        /// Only the data map is cleared; the bundle, pre-cache and post-transition lists stay.
        /// </summary>
        public void ClearData()
        {
            data.Clear();
        }
    }
}
