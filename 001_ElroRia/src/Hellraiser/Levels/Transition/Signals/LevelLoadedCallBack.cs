/*
 * A signal carrying a scene name; LoadingTransitionAnimationController listens to it to start its
 * disappear animation.
 */
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Levels.Transition.Signals
{
	public class LevelLoadedCallback : Signal<string>
	{
	}
}
