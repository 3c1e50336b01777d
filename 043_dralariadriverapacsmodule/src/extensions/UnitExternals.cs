using dralaria.driver.apacs.module.utils;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.apacs.module.extensions
{
    internal static class UnitExternals
    {
        private const string SysAddrId = "param_sys_addr_id";

        /// <summary>
        /// Search unit method by specified sysAddr value.
        /// </summary>
        /// <param name="unit">Current Unit.</param>
        /// <param name="sysAddr">SysAddr parameter.</param>
        /// <exception cref="ArgumentException"></exception>
        /// <returns></returns>
        internal static IUnit GetUnitBySysAddr(this IUnit unit, string sysAddr)
        {
            if (string.IsNullOrEmpty(sysAddr))
            {
                throw new ArgumentException($"{SysAddrId} of unit cannot be empry or null");
            }

            // An empty address never matches, so unaddressed nodes cannot be returned even for an
            // empty search value.
            return unit.GetNode(node => node.Settings.Get<string>(SysAddrId, string.Empty) != string.Empty && node.Settings.Get<string>(SysAddrId, string.Empty) == sysAddr);
        }

        /// <summary>
        /// Gets internal type after last "_" symbol.
        /// </summary>
        /// <param name="unit">Current Unit.</param>
        internal static string GetLeafInternalType(this IUnit unit)
        {
            // With no underscore the whole internal type is returned; for "a_b_c" the result is
            // "c".
            var splittedArray = unit.InternalType.Split('_', StringSplitOptions.None);
            return splittedArray[^1];
        }

        /// <summary>
        /// Gets children that does not have StatusCode parameter
        /// </summary>
        /// <param name="unit">Current Unit.</param>
        /// <returns></returns>
        internal static IEnumerable<IUnit> GetChildrenWithoutStatusCodeOfUnit(this IUnit unit)
        {
            // Only direct children are checked, not deeper descendants.
            var result = new List<IUnit>();
            foreach (var child in unit.GetChildren())
            {
                if (!child.HasStatusCodeParametr())
                {
                    result.Add(child);
                }
            }

            return result;
        }
    }
}
