/*
 * Treats two exceptions as the same one only when their runtime type, message and stack trace all
 * match. Equal messages thrown from different call sites therefore differ.
 */
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.consts;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.bolid.module.utils;

internal static class ExceptionExtension
{
  internal static bool IsSameException(this Exception ex, Exception exception)
  {
    return ex.GetType() == exception.GetType() &&
           ex.Message == exception.Message &&
           ex.StackTrace == exception.StackTrace;
  }
}
