using System;

namespace ElroRia.Hellraiser.Tracking.VO
{
	/// <summary>
	/// A tracking start or stop waiting for a number of frames; TrackAfterFramesManager counts
	/// frames down and then calls trackMethod with this VO.
	/// </summary>
	public class FrameDelayedTrackingVO
	{
		public string trackingTriggerName;
		public int frames;
		public Action<FrameDelayedTrackingVO> trackMethod;

		public FrameDelayedTrackingVO(string pTrackingTriggerName, int pFrames, Action<FrameDelayedTrackingVO> pTrackMethod)
		{
			trackingTriggerName = pTrackingTriggerName;
			frames = pFrames;
			trackMethod = pTrackMethod;
		}
	}
}
