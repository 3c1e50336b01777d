/*
 * Declares the plain reader unit. Its settings and READER Bolid type come from Reader, and only
 * its internal type differs from PkuReaderUnit.
 */
using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.children {

	public sealed class ReaderUnit: Reader {

		internal const string INTERNAL_TYPE = "AX_BOLID_READER";

		public ReaderUnit(string uid, string name, ISettings @params)
			: base(uid, INTERNAL_TYPE, name, @params) { }
	}
}
