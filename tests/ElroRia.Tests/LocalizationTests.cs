/*
 * Loads the shipped en-US table from the test output's Resources folder and initializes Localize
 * with it. It then checks a plain lookup, a lookup whose placeholders are filled from a Hashtable,
 * and that an unknown id comes back unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Core.Localization;
using Xunit;

namespace ElroRia.Tests
{
	public class LocalizationTests
	{
		[Fact]
		public void ShippedTableTranslatesKnownIdsAndReturnsMissingIdsUnchanged()
		{
			byte[] lBytes = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Resources", "loca_en-US.bytes"));
			string lCulture;
			LanguageVersion lVersion;
			IDictionary<string, string> lTranslations;
			BinarySerializer.Deserialize(lBytes, out lCulture, out lVersion, out lTranslations);

			// Disposing before Init drops any table an earlier test left behind, and the finally
			// disposes again so no later test inherits this one.
			Localize.Dispose();
			Assert.True(Localize.Init(lTranslations, lCulture, lVersion, new SimpleFormatter()));
			try
			{
				Assert.Equal("Yes", Localize.Text("general_yes_button"));
				Assert.Equal("3/10", Localize.Text("basic_ratio", new Hashtable { { "{CURRENT_VALUE}", 3 }, { "{MAX_VALUE}", 10 } }));
				Assert.Equal("no_such_text_id", Localize.Text("no_such_text_id"));
			}
			finally
			{
				Localize.Dispose();
			}
		}
	}
}
