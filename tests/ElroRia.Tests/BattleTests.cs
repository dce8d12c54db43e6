using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.Sound.Controller;
using UnityEngine;
using Xunit;

namespace ElroRia.Tests
{
	public class BattleTests
	{
		/// <summary>
		/// Double time and pause: the combat time service sets the engine's time scale, hands the
		/// base scale to the sound manager, and a pause holds time until it is lifted.
		/// </summary>
		[Fact]
		public void DoubleTimeSpeedsCombatAndSoundAndPauseHoldsIt()
		{
			EngineLoop.Reset();
			var lService = new CombatTimeService();

			lService.SetBaseTimeScale(CombatTimeService.DOUBLE_TIME_VALUE);
			Assert.Equal(1.5f, Time.timeScale);
			Assert.Equal(1.5f, SoundManager.Instance.CombatBaseTimeScale);

			lService.SetPaused(true);
			lService.SetTimeScaleMultiplier(2f);
			Assert.Equal(0f, Time.timeScale);

			lService.SetPaused(false);
			Assert.Equal(3f, Time.timeScale);
			lService.ResetTimeScale();
		}
	}
}
