/*
 * Brand and model name strings kept as compile-time constants.
 */
namespace RunModule
{
	static class Objects
	{
		public const string BRAND = "Rubicon";
		public const string MODEL = "PPK (E-M-T)";
	}
}
