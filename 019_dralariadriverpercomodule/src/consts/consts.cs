/*
 * String keys for train settings and zone settings, held as internal constants so code in this
 * assembly refers to each key by one shared name.
 */
namespace dralaria.driver.perco.module.consts;

internal static class TrainParams
{
	internal const string TRAIN_TYPE = "train_type";
	internal const string TRAIN_DUR_VIOLATION = "train_dur_violation";
	internal const string TRAIN_DUR_DELAY = "train_delay";
}

internal static class ZoneParams
{
	internal const string LINKS = "LINKS";
	internal const string MASK_TRAIN_1 = "mask_train_1";
	internal const string MASK_TRAIN_2 = "mask_train_2";
	internal const string MASK_SILENT_ALARM = "silent_alarm";
	internal const string MASK_IS_USE = "is_use";
	internal const string SECOND_ON = "second_on";
}
