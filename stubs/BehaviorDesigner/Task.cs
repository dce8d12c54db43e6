// Stand-in for the behaviour-tree runtime's tasks: leaf tasks (Action, Conditional) report their
// status from OnUpdate; a Sequence runs its children in order, a Selector until one succeeds, a
// Decorator runs its one child, an UntilFailure runs it again each tick until it fails.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
	public enum TaskStatus
	{
		Inactive,
		Failure,
		Success,
		Running
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class TaskCategoryAttribute : Attribute
	{
		public TaskCategoryAttribute(string pCategory) { Category = pCategory; }
		public string Category { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class TaskDescriptionAttribute : Attribute
	{
		public TaskDescriptionAttribute(string pDescription) { Description = pDescription; }
		public string Description { get; private set; }
	}

	[System.Text.Json.Serialization.JsonConverter(typeof(TaskJsonConverter))]
	public abstract class Task
	{
		private bool _running;

		public Behavior Owner { get; internal set; }
		public GameObject gameObject { get { return Owner == null ? null : Owner.gameObject; } }
		public Transform transform { get { return Owner == null ? null : Owner.transform; } }

		public virtual void OnAwake() { }
		public virtual void OnStart() { }
		public virtual TaskStatus OnUpdate() { return TaskStatus.Success; }
		public virtual void OnEnd() { }

		internal virtual void Collect(List<Task> pTasks) { pTasks.Add(this); }

		/// <summary>One tick: OnStart when the task begins a run, then its update, and OnEnd once it returns Success or Failure.</summary>
		internal TaskStatus Tick()
		{
			if (!_running)
			{
				_running = true;
				Begin();
				OnStart();
			}
			TaskStatus lStatus = Execute();
			if (lStatus != TaskStatus.Running)
			{
				_running = false;
				OnEnd();
			}
			return lStatus;
		}

		internal virtual void Begin() { }
		internal virtual TaskStatus Execute() { return OnUpdate(); }

		internal virtual void Abort()
		{
			if (!_running) return;
			_running = false;
			OnEnd();
		}
	}

	public abstract class Action : Task
	{
	}

	public abstract class Conditional : Task
	{
	}

	public abstract class ParentTask : Task
	{
		public List<Task> Children = new List<Task>();

		internal override void Collect(List<Task> pTasks)
		{
			base.Collect(pTasks);
			foreach (Task lChild in Children) lChild.Collect(pTasks);
		}

		internal override void Abort()
		{
			foreach (Task lChild in Children) lChild.Abort();
			base.Abort();
		}
	}

	public abstract class Composite : ParentTask
	{
	}

	/// <summary>
	/// Runs its children in order, in the same tick while each ends with the other status than Stop;
	/// ends with Stop at the first child that does, else with the other status.
	/// </summary>
	public abstract class OrderedComposite : Composite
	{
		private int _index;

		protected abstract TaskStatus Stop { get; }

		internal override void Begin() { _index = 0; }

		internal override TaskStatus Execute()
		{
			for (; _index < Children.Count; _index++)
			{
				TaskStatus lStatus = Children[_index].Tick();
				if (lStatus == TaskStatus.Running || lStatus == Stop) return lStatus;
			}
			return Stop == TaskStatus.Failure ? TaskStatus.Success : TaskStatus.Failure;
		}
	}

	/// <summary>Runs its children in order, in the same tick while they succeed; fails at the first that fails.</summary>
	public class Sequence : OrderedComposite
	{
		protected override TaskStatus Stop { get { return TaskStatus.Failure; } }
	}

	/// <summary>Runs its children in order, in the same tick while they fail; succeeds at the first that succeeds.</summary>
	public class Selector : OrderedComposite
	{
		protected override TaskStatus Stop { get { return TaskStatus.Success; } }
	}

	/// <summary>Runs its one child, again on the next tick each time it succeeds, and fails when the child fails.</summary>
	public class UntilFailure : ParentTask
	{
		internal override TaskStatus Execute()
		{
			return Children[0].Tick() == TaskStatus.Failure ? TaskStatus.Failure : TaskStatus.Running;
		}
	}

	/// <summary>Runs its one child once per run, while CanExecute allows it, and returns the child's status.</summary>
	public class Decorator : ParentTask
	{
		private TaskStatus _childStatus;

		public virtual bool CanExecute()
		{
			return _childStatus == TaskStatus.Inactive || _childStatus == TaskStatus.Running;
		}

		internal override void Begin() { _childStatus = TaskStatus.Inactive; }

		internal override TaskStatus Execute()
		{
			if (Children.Count > 0 && CanExecute())
			{
				_childStatus = Children[0].Tick();
			}
			return _childStatus == TaskStatus.Inactive ? TaskStatus.Failure : _childStatus;
		}
	}
}
