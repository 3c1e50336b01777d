/*
 * Loads the schema JSON from the iv folder under the application directory, with unit types sorted
 * by number. It caches the result in a weak reference. Load is synchronized, so concurrent callers
 * share one load, and the file is read again after the cached instance has been collected.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Transport;

namespace RunModule;

internal sealed class Schema
{
	internal static WeakReference<Schema?> Instance = new WeakReference<Schema?>(null);

	internal readonly SchemaRoot Data;

	private Schema(SchemaRoot data) => Data = data;

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal static Schema Load()
	{
		if (Instance.TryGetTarget(out var schema))
			return schema;

		using (var fileStream = File.OpenRead(Path.Combine(AppContext.BaseDirectory, "iv", "RBCRSchema.json")))
		using (var streamReader = new StreamReader(fileStream, Encoding.UTF8))
		{
			var json = streamReader.ReadToEnd();
			var data = JsonConvert.DeserializeObject<SchemaRoot>(json);

			// Deserialization that yields null throws instead of caching an empty schema.
			if (data == null)
				throw new Exception("Invalid scheme!");

			data.unitTypes = data.unitTypes.OrderBy(u => u.number).ToArray();

			schema = new Schema(data);
			Instance.SetTarget(schema);

			return schema;
		}
	}
}
