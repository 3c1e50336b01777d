/*
 * The Pku reader takes all its settings and its READER Bolid type from Reader, so only the
 * internal type separates it from ReaderUnit.
 */
using dralaria.driver.bolid.module.interfaces;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.bolid.module.children {

	public sealed class PkuReaderUnit: Reader {

		internal const string INTERNAL_TYPE = "AX_BOLID_PKU_READER";

		public PkuReaderUnit(string uid, string name, ISettings @params)
			: base(uid, INTERNAL_TYPE, name, @params) { }

	}
}
