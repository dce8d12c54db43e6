// Stand-in for the game engine's coroutines and yield instructions: an IEnumerator run one step a
// frame, honouring null, WaitForSeconds, WaitForEndOfFrame, nested IEnumerators and Coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float Seconds;
		public WaitForSeconds(float pSeconds) { Seconds = pSeconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	/// <summary>
	/// A yielded WaitForFixedUpdate matches no case in Step but its default, so it resumes with the
	/// next frame's ordinary coroutine tick; in Unity it resumes after a fixed-update step.
	/// </summary>
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public sealed class WaitForSecondsRealtime : CustomYieldInstruction
	{
		private readonly float _until;
		public WaitForSecondsRealtime(float pTime) { _until = Time.realtimeSinceStartup + pTime; }
		public override bool keepWaiting { get { return Time.realtimeSinceStartup < _until; } }
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		private readonly Func<bool> _predicate;
		public WaitUntil(Func<bool> pPredicate) { _predicate = pPredicate; }
		public override bool keepWaiting { get { return !_predicate(); } }
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		private readonly Func<bool> _predicate;
		public WaitWhile(Func<bool> pPredicate) { _predicate = pPredicate; }
		public override bool keepWaiting { get { return _predicate(); } }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// Progress here jumps from 0 to 1 on completion, whereas Unity reports the fraction
		/// already loaded in between.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }
		public event Action<AsyncOperation> completed;
		internal void Complete() { isDone = true; completed?.Invoke(this); }
	}

	public sealed class Coroutine : YieldInstruction
	{
		private readonly MonoBehaviour _owner;
		private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
		private float _waitUntil = -1f;
		private Coroutine _waitFor;
		private AsyncOperation _waitOperation;
		internal readonly IEnumerator Root;
		internal string MethodName;
		internal bool Finished;
		internal bool WaitsForEndOfFrame;

		internal Coroutine(MonoBehaviour pOwner, IEnumerator pRoutine)
		{
			_owner = pOwner;
			Root = pRoutine;
			_stack.Push(pRoutine);
		}

		internal void Stop() { Finished = true; _stack.Clear(); }

		internal void Tick()
		{
			if (Finished) return;
			if (_waitUntil >= 0f && Time.time < _waitUntil) return;
			if (_waitFor != null && !_waitFor.Finished) return;
			if (_waitOperation != null && !_waitOperation.isDone) return;
			Step();
		}

		/// <summary>Runs the routine up to its next yield and records what it waits for.</summary>
		internal void Step()
		{
			_waitUntil = -1f; _waitFor = null; _waitOperation = null; WaitsForEndOfFrame = false;
			while (_stack.Count > 0 && !Finished)
			{
				IEnumerator lTop = _stack.Peek();
				bool lMoved;
				try
				{
					lMoved = lTop.MoveNext();
				}
				catch (Exception lEx)
				{
					Debug.LogException(lEx, _owner);
					Stop();
					return;
				}
				// The routine may have stopped itself (or its object) on that step.
				if (Finished) return;
				if (!lMoved)
				{
					_stack.Pop();
					if (lTop is CustomYieldInstruction) return;
					continue;
				}
				object lCurrent = lTop.Current;
				switch (lCurrent)
				{
					case null: return;
					case WaitForSeconds lWait: _waitUntil = Time.time + lWait.Seconds; return;
					case WaitForEndOfFrame _: WaitsForEndOfFrame = true; return;
					case Coroutine lOther: _waitFor = lOther; return;
					case AsyncOperation lOperation: _waitOperation = lOperation; return;
					case IEnumerator lNested: _stack.Push(lNested); if (lNested is CustomYieldInstruction) return; continue;
					default: return;
				}
			}
			if (_stack.Count == 0) Finished = true;
		}
	}
}
