/*
 * Treats two infos as equal when both are null, or when Name and Locale match by ordinal string
 * comparison.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivimex.Service.Informer
{
	public class CatalogEntryInfoEqualityComparer : EqualityComparer<CatalogEntryInfo>
	{
		public override bool Equals(CatalogEntryInfo lhs, CatalogEntryInfo rhs)
		{
			if (lhs.IsNull() && rhs.IsNull())
				return true;

			if (lhs.IsNull() || rhs.IsNull())
				return false;

			return lhs.Name == rhs.Name && lhs.Locale == rhs.Locale;
		}

		/// <summary>
		/// Hashes the same pair that Equals compares, so equal infos produce equal hashes.
		/// </summary>
		public override int GetHashCode(CatalogEntryInfo value)
			=> (value.Name, value.Locale).GetHashCodeStable();
	}
}
