using System.Reflection;
using ElroRia.Hellraiser.Helpers.Utils;
using TMPro;
using UnityEngine;
using Xunit;

namespace ElroRia.Tests
{
	public class EngineTests
	{
		/// <summary>The client's TextColorAnimatorHelper starts a coroutine in Start that waits, then fades its text's color frame by frame.</summary>
		[Fact]
		public void ClientCoroutineWaitsThenFadesTheTextColor()
		{
			EngineLoop.Reset();
			GameObject lLabel = new GameObject("Label");
			TextMeshProUGUI lText = lLabel.AddComponent<TextMeshProUGUI>();
			TextColorAnimatorHelper lHelper = lLabel.AddComponent<TextColorAnimatorHelper>();
			// The engine would set these serialized fields from the scene.
			typeof(TextColorAnimatorHelper).GetField("from", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(lHelper, Color.red);
			typeof(TextColorAnimatorHelper).GetField("to", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(lHelper, Color.blue);

			for (int i = 0; i < 3; i++) EngineLoop.RunFrame();
			Assert.Equal(Color.white, lText.color);

			for (int i = 0; i < 40; i++) EngineLoop.RunFrame();
			Assert.True(lText.color.b > 0.9f && lText.color.r < 0.1f, lText.color.ToString());
		}
	}
}
