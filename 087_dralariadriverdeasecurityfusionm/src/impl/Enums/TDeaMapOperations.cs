/*
 * Operation codes passed to DeaMapOperation, from dmoSetLivSic (0) to dmoNone (7).
 */
namespace dralaria.driver.dea_security_fusion.module.impl.Enums;

public enum TDeaMapOperations
{
    dmoSetLivSic,
    dmoSetInput, dmoResInput, dmoSetOutput, dmoResOutput,
    dmoSetOutputV2, dmoResOutputV2,
    dmoNone
}
