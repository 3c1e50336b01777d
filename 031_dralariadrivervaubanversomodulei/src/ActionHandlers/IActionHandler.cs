/*
 * Contract for running one enum-typed action against a DeviceBase-derived device, reporting
 * success as a boolean.
 */
using System;
using System.Threading.Tasks;
using dralaria.driver.vauban_verso.module.impl.Entities;

namespace dralaria.driver.vauban_verso.module.impl.ActionHandlers
{
    internal interface IActionHandler<T, TActionEnum> where T : DeviceBase where TActionEnum : Enum
    {
        Task<bool> ExecuteActionAsync(T obj, TActionEnum actionEnum);
    }
}
