using System.Diagnostics;

namespace MultiCriteriaDecisionMaking.Utils;

/// <summary>
/// Otevření souboru nebo odkazu programem, který pro něj nabízí systém.
/// Mono na Linuxu s UseShellExecute nic nespustí, proto se tam volá xdg-open.
/// </summary>
public static class ShellExecute
{
	public static ProcessStartInfo StartInfo(string path)
	{
		if (Environment.OSVersion.Platform != PlatformID.Unix)
			return new ProcessStartInfo(path) { UseShellExecute = true };

		path = path.Replace('\\', '/');
		// Jako ShellExecute: chybějící soubor je chyba
		if (!path.StartsWith("http") && !File.Exists(path))
			throw new FileNotFoundException("Soubor nebyl nalezen.", path);

		return new ProcessStartInfo("xdg-open", $"\"{path}\"") { UseShellExecute = false };
	}
}
