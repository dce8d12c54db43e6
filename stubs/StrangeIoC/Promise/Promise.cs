// Stand-in for the IoC framework's promises (strange.extensions.promise): a promise is pending until it
// is dispatched (fulfilled) or fails; listeners added after that are called at once.
using System;
using System.Collections.Generic;
using strange.extensions.promise.impl;

namespace strange.extensions.promise.api
{
	public interface IBasePromise
	{
		BasePromise.PromiseState State { get; }
		IBasePromise Fail(Action<Exception> pListener);
		/// <summary>Called when the promise is fulfilled or fails.</summary>
		IBasePromise Finally(Action pListener);
		void ReportFail(Exception pException);
		void RemoveFailListeners();
		void RemoveAllListeners();
	}

	public interface IPromise : IBasePromise
	{
		IPromise Then(Action pListener);
		void Dispatch();
		void RemoveListener(Action pListener);
	}

	public interface IPromise<T> : IBasePromise
	{
		void Dispatch(T pValue);
	}
}

namespace strange.extensions.promise.impl
{
	using strange.extensions.promise.api;

	public abstract class BasePromise : IBasePromise
	{
		public enum PromiseState
		{
			Pending,
			Failed,
			Fulfilled,
		}

		private readonly List<Action<Exception>> _failListeners = new List<Action<Exception>>();
		private readonly List<Action> _finallyListeners = new List<Action>();
		private Exception _exception;

		public PromiseState State { get; private set; }

		public IBasePromise Fail(Action<Exception> pListener)
		{
			if (State == PromiseState.Failed) pListener(_exception);
			else if (State == PromiseState.Pending) _failListeners.Add(pListener);
			return this;
		}

		public IBasePromise Finally(Action pListener)
		{
			if (State == PromiseState.Pending) _finallyListeners.Add(pListener);
			else pListener();
			return this;
		}

		public void ReportFail(Exception pException)
		{
			if (State != PromiseState.Pending) return;
			State = PromiseState.Failed;
			_exception = pException;
			foreach (Action<Exception> lListener in _failListeners.ToArray()) lListener(pException);
			CallFinally();
		}

		public void RemoveFailListeners() { _failListeners.Clear(); }

		public virtual void RemoveAllListeners()
		{
			_failListeners.Clear();
			_finallyListeners.Clear();
		}

		/// <summary>True once, when a pending promise becomes fulfilled.</summary>
		protected bool Fulfil()
		{
			if (State != PromiseState.Pending) return false;
			State = PromiseState.Fulfilled;
			return true;
		}

		protected void CallFinally()
		{
			foreach (Action lListener in _finallyListeners.ToArray()) lListener();
			_finallyListeners.Clear();
			_failListeners.Clear();
		}
	}

	public class Promise : BasePromise, IPromise
	{
		private readonly List<Action> _listeners = new List<Action>();

		public IPromise Then(Action pListener)
		{
			if (State == PromiseState.Fulfilled) pListener();
			else if (State == PromiseState.Pending) _listeners.Add(pListener);
			return this;
		}

		public void Dispatch()
		{
			if (!Fulfil()) return;
			foreach (Action lListener in _listeners.ToArray()) lListener();
			_listeners.Clear();
			CallFinally();
		}

		public void RemoveListener(Action pListener) { _listeners.Remove(pListener); }

		public override void RemoveAllListeners()
		{
			base.RemoveAllListeners();
			_listeners.Clear();
		}
	}

	public class Promise<T> : BasePromise, IPromise<T>
	{
		/// <summary>
		/// This stub ignores pValue and Promise&lt;T&gt; has no listeners that receive a value, so
		/// only Finally listeners run on fulfilment; StrangeIoC's Promise&lt;T&gt; passes the
		/// dispatched value to the listeners added with its Then.
		/// </summary>
		public void Dispatch(T pValue)
		{
			if (Fulfil()) CallFinally();
		}
	}
}
