/*
 * Argument for entries_get: one or more entry names without locales, handed to the shared names
 * base type.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.Informer.Commands
{
	[Name("entries_get")]
	public class EntriesGetArguments : EntityNames
	{
		public EntriesGetArguments() : base() { }
		public EntriesGetArguments(string name) : base(name) { }
		public EntriesGetArguments(IEnumerable<string> names) : base(names) { }
	}
}
