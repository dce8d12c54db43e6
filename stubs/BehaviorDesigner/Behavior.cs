// Stand-in for the behaviour-tree runtime's trees: a Behavior component runs the tasks of the
// external behaviour assigned to it, one tick each engine frame, until the root task ends.
// Tree assets are editor files that don't exist here: an ExternalBehavior is built in code
// (RootTask, Variables) or shipped in its plainest form, a settings asset <path>.json whose
// RootTask is a task object (see TaskJsonConverter); loading one that isn't there gives null.
using System;
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
	public class ExternalBehavior : ScriptableObject
	{
		public Task RootTask;
		public List<SharedVariable> Variables = new List<SharedVariable>();

		public SharedVariable GetVariable(string pName)
		{
			return Variables.Find(v => v.Name == pName);
		}
	}

	public class ExternalBehaviorTree : ExternalBehavior
	{
	}

	public class Behavior : MonoBehaviour
	{
		private ExternalBehavior _externalBehavior;
		/// <summary>The component's own variables (a scene's reference); they stand before the behaviour's of the same name.</summary>
		private readonly List<SharedVariable> _variables = new List<SharedVariable>();
		private bool _tasksAwoken;
		private bool _running;

		/// <summary>Raised when the root task returns Success or Failure.</summary>
		public event System.Action OnBehaviorEnd;

		/// <summary>Success or Failure once the tree has ended, Running while it runs.</summary>
		public TaskStatus ExecutionStatus { get; private set; }

		/// <summary>Assigning a behaviour stops the one that runs.</summary>
		public ExternalBehavior ExternalBehavior
		{
			get { return _externalBehavior; }
			set
			{
				DisableBehavior(false);
				_externalBehavior = value;
				_tasksAwoken = false;
				ExecutionStatus = TaskStatus.Inactive;
			}
		}

		public SharedVariable GetVariable(string pName)
		{
			SharedVariable lOwn = _variables.Find(v => v.Name == pName);
			return lOwn ?? (_externalBehavior == null ? null : _externalBehavior.GetVariable(pName));
		}

		public void SetVariable(string pName, SharedVariable pVariable)
		{
			pVariable.Name = pName;
			_variables.RemoveAll(v => v.Name == pName);
			_variables.Add(pVariable);
		}

		/// <summary>Starts the tree: each task gets its owner and OnAwake once, then the root ticks every frame.</summary>
		public void EnableBehavior()
		{
			if (_externalBehavior == null || _externalBehavior.RootTask == null || _running) return;
			if (!_tasksAwoken)
			{
				_tasksAwoken = true;
				List<Task> lTasks = new List<Task>();
				_externalBehavior.RootTask.Collect(lTasks);
				foreach (Task lTask in lTasks) lTask.Owner = this;
				foreach (Task lTask in lTasks) LinkVariables(lTask);
				foreach (Task lTask in lTasks) lTask.OnAwake();
			}
			_running = true;
			ExecutionStatus = TaskStatus.Running;
		}

		/// <summary>A task's shared field that names a variable of the tree takes the tree's own instance.</summary>
		private void LinkVariables(Task pTask)
		{
			foreach (System.Reflection.FieldInfo lField in pTask.GetType().GetFields())
			{
				SharedVariable lOwn = lField.GetValue(pTask) as SharedVariable;
				SharedVariable lTree = lOwn == null || lOwn.Name == null ? null : GetVariable(lOwn.Name);
				if (lTree != null && lField.FieldType.IsInstanceOfType(lTree)) lField.SetValue(pTask, lTree);
			}
		}

		/// <summary>Stops ticking; unless paused, the running tasks end (OnEnd) so the next start begins afresh.</summary>
		public void DisableBehavior(bool pPause)
		{
			if (!_running) return;
			_running = false;
			if (!pPause)
			{
				_externalBehavior.RootTask.Abort();
				ExecutionStatus = TaskStatus.Inactive;
			}
		}

		private void Update()
		{
			if (!_running) return;
			TaskStatus lStatus = _externalBehavior.RootTask.Tick();
			if (lStatus == TaskStatus.Running) return;
			_running = false;
			ExecutionStatus = lStatus;
			if (OnBehaviorEnd != null) OnBehaviorEnd();
		}
	}

	public class BehaviorTree : Behavior
	{
	}
}
