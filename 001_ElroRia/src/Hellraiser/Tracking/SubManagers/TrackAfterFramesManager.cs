/*
 * Runs tracking callbacks after a delay counted in Tick calls. Each Tick lowers every queued VO's
 * frames, and at zero or below it calls the VO's trackMethod with the VO and removes it. Start
 * entries are handled before stop entries within one Tick.
 */
using ElroRia.Hellraiser.Tracking.VO;
using System.Collections.Generic;
using UnityEngine;


namespace ElroRia.Hellraiser.Tracking.SubManagers
{
	public class TrackAfterFramesManager
	{
		List<FrameDelayedTrackingVO> trackersToStart = new List<FrameDelayedTrackingVO>();
		List<FrameDelayedTrackingVO> trackersToStop = new List<FrameDelayedTrackingVO>();

		public TrackAfterFramesManager()
		{

		}

		public void AddStart(FrameDelayedTrackingVO pVO)
		{
			trackersToStart.Add(pVO);
		}

		public void AddStop(FrameDelayedTrackingVO pVO)
		{
			trackersToStop.Add(pVO);
		}

		public void Tick()
		{
			// Walking backwards keeps the indices valid across RemoveAt.
			for (int i = trackersToStart.Count - 1; i >= 0; i--)
			{
				trackersToStart[i].frames--;
				if (trackersToStart[i].frames <= 0)
				{
					trackersToStart[i].trackMethod(trackersToStart[i]);
					trackersToStart.RemoveAt(i);
				}
			}
			for (int i = trackersToStop.Count - 1; i >= 0; i--)
			{
				trackersToStop[i].frames--;
				if (trackersToStop[i].frames <= 0)
				{
					trackersToStop[i].trackMethod(trackersToStop[i]);
					trackersToStop.RemoveAt(i);
				}
			}
		}
	}
}
