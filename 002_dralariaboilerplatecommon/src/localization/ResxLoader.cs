/*
 * Reads an .resx file with XmlSerializer into a Resx model and turns its data entries into a
 * dictionary keyed by name. The work is synchronous, and the result comes back as an already
 * completed Task.
 */
using dralaria.boilerplate.common.exceptions;
using dralaria.boilerplate.common.models;
using Microsoft.Extensions.Localization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace dralaria.boilerplate.common.localization;

public class ResxLoader
{
	public string Path { get; }

	public ResxLoader(string path)
	{
		Path = path;
	}

	public Task<IDictionary<string, LocalizedString>> Load(CancellationToken token)
	{
		var serializer = new XmlSerializer(typeof(Resx));

		using (var fs = new FileStream(this.Path, FileMode.Open, FileAccess.Read, FileShare.Read))
		{
			// If the deserialized object is not a Resx, a plain Exception is thrown.
			var resx = serializer.Deserialize(fs) switch
			{
				Resx v => v,
				_ => throw new Exception()
			};

			if (resx == default || resx.Data is null)
				throw new CommonException("Resx data cannot be null");

			// Entries with a null or empty name are dropped. ToDictionary throws if two entries
			// share a name.
			return Task.FromResult<IDictionary<string, LocalizedString>>(
						resx.Data.Where(x => string.IsNullOrEmpty(x.Name) is false)
						.Select(x => KeyValuePair.Create<string, LocalizedString>(x.Name, new(x.Name, x.Value)))
						.ToDictionary());
		}
	}
}
