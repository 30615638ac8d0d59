/*
 * Tests that SettingsManager falls back to fixed defaults when its settings file is missing,
 * unparsable or holds a mistyped port, and that Save writes camelCase JSON that a new instance
 * reads back. Both tests share one file, found through the APPDATA that the static constructor
 * redirects.
 */
using System.IO;
using System.Text.Json;
using SkillApp;
using Xunit;

public class SettingsManagerTests {
	/// <summary>
	/// A random folder name keeps each run away from real or earlier settings.
	/// </summary>
	static readonly string AppData = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
	static readonly string SettingsFile = Path.Combine(AppData, "SkillNpm", "settings.json");

	// APPDATA points at a new temporary folder before SettingsManager is first used.
	static SettingsManagerTests() {
		System.Environment.SetEnvironmentVariable("APPDATA", AppData);
		Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
	}

	/// <summary>
	/// The third case expects all three defaults, not just the port, though its theme and URL are
	/// well-formed.
	/// </summary>
	[Theory]
	[InlineData(null)]
	[InlineData("not json")]
	[InlineData("{\"serverPort\":\"x\",\"theme\":\"light\",\"cloudUrl\":\"https://cloud.test\"}")]
	public void LoadFallsBackToDefaults(string json) {
		// File.Delete does not throw when the file is already gone.
		if (json == null) File.Delete(SettingsFile);
		else File.WriteAllText(SettingsFile, json);
		var s = new SettingsManager();
		Assert.Equal((4789, "dark", "https://cloud.example"), (s.ServerPort, s.Theme, s.CloudUrl));
	}

	[Fact]
	public void SaveIsReadBack() {
		var s = new SettingsManager { ServerPort = 5000, Theme = "light", CloudUrl = "https://cloud.test" };
		s.Save();
		using var doc = JsonDocument.Parse(File.ReadAllText(SettingsFile));
		Assert.Equal(5000, doc.RootElement.GetProperty("serverPort").GetInt32());
		Assert.Equal("light", doc.RootElement.GetProperty("theme").GetString());
		Assert.Equal("https://cloud.test", doc.RootElement.GetProperty("cloudUrl").GetString());
		// A second instance shows the values come from the saved file.
		var r = new SettingsManager();
		Assert.Equal((5000, "light", "https://cloud.test"), (r.ServerPort, r.Theme, r.CloudUrl));
	}
}
