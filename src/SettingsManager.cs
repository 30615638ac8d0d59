/*
 * Holds a port, theme and cloud URL in memory and mirrors them to a JSON file whose folder is
 * resolved once by the static constructor. Each new instance loads the file over the defaults, and
 * Save writes all three values back; both methods swallow every exception.
 */
using System.IO;
using System.Text.Json;

namespace SkillApp;

/// <summary>
/// Persists app settings as per-user JSON via System.Text.Json.
/// </summary>
public sealed class SettingsManager {
	private static readonly string AppDataDir;
	private static readonly string SettingsFile;
	public int ServerPort { get; set; } = 4789;
	public string Theme { get; set; } = "dark";
	public string CloudUrl { get; set; } = "https://cloud.example";

	public SettingsManager() {
		Load();
	}

	public void Load() {
		try {
			if (!File.Exists(SettingsFile)) return;
			var json = File.ReadAllText(SettingsFile);
			using var doc = JsonDocument.Parse(json);
			// If serverPort is not a number, GetInt32 throws, the catch ends Load, and theme and
			// cloudUrl are then never read.
			if (doc.RootElement.TryGetProperty("serverPort", out var p)) ServerPort = p.GetInt32();
			// A JSON null theme becomes "dark", while a null cloudUrl keeps the current value.
			if (doc.RootElement.TryGetProperty("theme", out var t)) Theme = t.GetString() ?? "dark";
			if (doc.RootElement.TryGetProperty("cloudUrl", out var c)) CloudUrl = c.GetString() ?? CloudUrl;
		} catch { /* ignore corrupt settings, use defaults */ }
	}

	public void Save() {
		try {
			Directory.CreateDirectory(AppDataDir);
			// These property names match the keys Load looks for.
			var data = new { serverPort = ServerPort, theme = Theme, cloudUrl = CloudUrl };
			File.WriteAllText(SettingsFile, JsonSerializer.Serialize(data, new JsonSerializerOptions { WriteIndented = true }));
		} catch { /* ignore write failures */ }
	}

	static SettingsManager() {
		var appData = System.Environment.GetEnvironmentVariable("APPDATA");
		// A blank APPDATA falls back to a dot-folder in the user profile.
		AppDataDir = !string.IsNullOrWhiteSpace(appData)
			? Path.Combine(appData, "SkillNpm")
			: Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".skillnpm");
		SettingsFile = Path.Combine(AppDataDir, "settings.json");
	}
}
