/*
 * Lists 31 features with implicit int values from 0 for Connect to 30 for DeviceAction, in
 * declaration order, so inserting or moving a member renumbers all members after it.
 */
namespace dralaria.driver.biosmart2.module.sdk.models.base_models;

public enum Features
{
	Connect,
	Init,
	Firmware,
	SetTime,
	Logs,
	GetSysParams,
	SetSysParams,
	Reset,
	IOConfig,
	LogCache,
	Schedule,
	User,
	BlockUser,
	UpdateFirmware,
	GetNetworkConfig,
	SetNetworkConfig,
	Relay,
	Diagnostic,
	ScanCard,
	ScanBiometric,
	SetIdentMode,
	SearchChildren,
	IOConfigDevice,
	IOConfigLevel,
	FreePassMode,
	BlockPassMode,
	WorkModels,
	IdentifyCard,
	UpdateFirmwareUrl,
	LocalChanges,
	DeviceAction
}
