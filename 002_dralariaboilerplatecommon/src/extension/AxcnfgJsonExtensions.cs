/*
 * Builds one JSON text by reading "<asmName>.axcnfg" from a directory and then filling in
 * placeholders with the contents of matching files in its "parts" subfolder. Each part file
 * replaces the quoted marker that names it. If there is no "parts" folder, the main file comes
 * back unchanged.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.boilerplate.common.extension;

public static class AxcnfgJsonExtensions
{
	/// <summary>
	/// Blocks until the async version finishes, and gives it no way to be cancelled.
	/// </summary>
	public static string CombineAxcnfg(string ivDir, string asmName) => CombineAxcnfgAsync(ivDir, asmName, CancellationToken.None).Result;

	public static async ValueTask<string> CombineAxcnfgAsync(this string ivDir, string asmName, CancellationToken token)
	{
		string json = await File.ReadAllTextAsync(Path.Combine(ivDir, $"{asmName}.axcnfg"), token);

		string partDir = Path.Combine(ivDir, "parts");
		if (Directory.Exists(partDir))
		{
			foreach (var partFile in Directory.GetFiles(partDir, $"{asmName}*.axcnfg"))
			{
				string partName = Path.GetFileNameWithoutExtension(partFile);
				string partContents = await File.ReadAllTextAsync(partFile, token);
				// For example, the part file "App.db.axcnfg" has partName "App.db", so every
				// "\"^axcnfg:App.db\"" (quotes included) becomes that file's raw text. Parts are
				// applied in the order GetFiles returns them.
				json = json.Replace($"\"^axcnfg:{partName}\"", partContents);
			}
		}

		return json;
	}
}
