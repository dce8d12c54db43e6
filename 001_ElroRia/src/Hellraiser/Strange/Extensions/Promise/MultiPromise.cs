using System.Collections.Generic;
using strange.extensions.promise.api;

namespace ElroRia.Hellraiser.Strange.Extensions.Promise
{
	/// <summary>
	/// Promise over several promises: fulfilled once all of them are, failed as soon as one fails.
	/// An empty list is fulfilled at once.
	/// </summary>
	public class MultiPromise : strange.extensions.promise.impl.Promise
	{
		private readonly List<IBasePromise> promises;

		public MultiPromise(IEnumerable<IBasePromise> promises)
		{
			this.promises = new List<IBasePromise>(promises);
			foreach (IBasePromise promise in this.promises)
			{
				promise.Fail(ReportFail);
				promise.Finally(OnPromiseDone);
			}
			OnPromiseDone();
		}

		private void OnPromiseDone()
		{
			if (promises.TrueForAll(promise => promise.State == PromiseState.Fulfilled))
			{
				Dispatch();
			}
		}
	}
}
