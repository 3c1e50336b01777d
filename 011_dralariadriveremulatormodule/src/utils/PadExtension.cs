using dralaria.driver.emulator.module.units;

namespace dralaria.driver.emulator.module.utils
{
    /// <summary>
    /// Расширения для ПАДов
    /// </summary>
    internal static class PadExtension
    {
        /// <summary>
        /// Адрес ПАДа
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static int GetAddress(this IPadUnit unit)
        {
            // Returns -1 when the pad has no address setting.
            return unit.Settings.Get<int>("address", -1);
        }//method

        /// <summary>
        /// Настройки передачи ПАДу типов привязанных юнитов
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static primitives.poco.interfaces.ISettings GetLinkUnits(this IPadUnit unit)
        {
            // Every link getter below goes through this call, so they all depend on the
            // "link_units" section being present.
            return unit.Settings.Get<primitives.poco.interfaces.ISettings>("link_units");
        }//method

        /// <summary>
        /// Как интерпритировать отправляемые типы
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static consts.PadLinkSelector GetLinkUnitsSelector(this IPadUnit unit)
        {
            // Defaults to 1 when the selector is absent; the int is cast without checking that it
            // is a defined PadLinkSelector value.
            return (consts.PadLinkSelector)unit.GetLinkUnits().Get<int>("link_units_selector", 1);
        }//method

        /// <summary>
        /// Тип привязанных юнитов
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static string GetLinkType(this IPadUnit unit)
        {
            // Single-value getters default to an empty string when the key is missing.
            return unit.GetLinkUnits().Get<string>("link_unit_type", "");
        }//method

        /// <summary>
        /// Типы привязанных юнитов
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static IReadOnlyCollection<string> GetLinkTypes(this IPadUnit unit)
        {
            // Collection getters pass no default, so a missing key yields whatever Get returns
            // without one.
            return unit.GetLinkUnits().Get<IReadOnlyCollection<string>>("link_unit_types");
        }//method

        /// <summary>
        /// Внутренний тип привязанных юнитов
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static string GetLinkInternalType(this IPadUnit unit)
        {
            return unit.GetLinkUnits().Get<string>("link_unit_internal_type", "");
        }//method

        /// <summary>
        /// Внутренние типы привязанных юнитов
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static IReadOnlyCollection<string> GetLinkInternalTypes(this IPadUnit unit)
        {
            return unit.GetLinkUnits().Get<IReadOnlyCollection<string>>("link_unit_internal_types");
        }//method

        /// <summary>
        /// Смешанный тип привязанного юнита
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static string GetLinkMixUnit(this IPadUnit unit)
        {
            return unit.GetLinkUnits().Get<string>("link_mix_unit", "");
        }//method

        /// <summary>
        /// Смешанные типы привязанного юнита
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static IReadOnlyCollection<string> GetLinkMixUnits(this IPadUnit unit)
        {
            return unit.GetLinkUnits().Get<IReadOnlyCollection<string>>("link_mix_units");
        }//method

        /// <summary>
        /// Тип привязанных юнитов из области
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static string GetLinkScopedType(this IPadUnit unit)
        {
            return unit.GetLinkUnits().Get<string>("link_scoped_unit_type", "");
        }//method

        /// <summary>
        /// Типы привязанных юнитов из области
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static IReadOnlyCollection<string> GetLinkScopedTypes(this IPadUnit unit)
        {
            return unit.GetLinkUnits().Get<IReadOnlyCollection<string>>("link_scoped_unit_types");
        }//method

        /// <summary>
        /// Внутренний тип привязанных юнитов
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static string GetLinkScopedInternalType(this IPadUnit unit)
        {
            return unit.GetLinkUnits().Get<string>("link_scoped_unit_internal_type", "");
        }//method

        /// <summary>
        /// Внутренние типы привязанных юнитов из области
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static IReadOnlyCollection<string> GetLinkScopedInternalTypes(this IPadUnit unit)
        {
            return unit.GetLinkUnits().Get<IReadOnlyCollection<string>>("link_scoped_unit_internal_types");
        }//method

        /// <summary>
        /// Смешанный тип привязанного юнита из области
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static string GetLinkScopedMixUnit(this IPadUnit unit)
        {
            // Unlike the other single-value getters, no empty-string default is given here.
            return unit.GetLinkUnits().Get<string>("link_mix_scoped_unit");
        }//method

        /// <summary>
        /// Смешанные типы привязанного юнита из области
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public static IReadOnlyCollection<string> GetLinkScopedMixUnits(this IPadUnit unit)
        {
            // Key order is "link_mix_scoped_*", not "link_scoped_mix_*" as the method name
            // suggests; settings must use this spelling.
            return unit.GetLinkUnits().Get<IReadOnlyCollection<string>>("link_mix_scoped_units");
        }//method
    }//class
}//nmsp
