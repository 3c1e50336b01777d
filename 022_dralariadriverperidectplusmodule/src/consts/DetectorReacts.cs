/*
 * Detector reaction name, registered on the bus by IDataBusExtensions.WithReactions.
 */
namespace dralaria.driver.peridect_plus.module.consts;

static class DetectorReacts
{
  internal const string RESET_ALERT = nameof(RESET_ALERT);
}
