/*
 * Groups a request's path, an untyped body and string query parameters into one mutable object.
 */
using System.Collections.Generic;

namespace dralaria.driver.vauban_verso.module.impl.Communication
{
    internal class HttpRequestData
    {
		public string Path { get; set; }
		public object Body { get; set; }
		public Dictionary<string, string> QueryParameters { get; set; }
	}
}
