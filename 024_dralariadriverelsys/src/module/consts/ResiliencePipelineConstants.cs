/*
 * Holds the key string for the driver's API resilience pipeline.
 */
namespace dralaria.driver.elsys.module.consts;

public static class ResiliencePipelineConstants
{
    /// <summary>
    /// The class is public but the constant is internal, so only this assembly can read it.
    /// </summary>
    internal const string API_PIPELINE = "dralaria.driver.elsys";
}
