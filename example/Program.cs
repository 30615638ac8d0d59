using SkillApp;

// Given port, theme and cloud URL, saves them; then prints the settings.
var settings = new SettingsManager();
if (args.Length == 3) {
	settings.ServerPort = int.Parse(args[0]);
	settings.Theme = args[1];
	settings.CloudUrl = args[2];
	settings.Save();
}
System.Console.WriteLine($"{settings.ServerPort} {settings.Theme} {settings.CloudUrl}");
