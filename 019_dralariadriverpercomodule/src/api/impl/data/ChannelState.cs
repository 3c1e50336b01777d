/*
 * Three channel states with fixed values 0, 1 and 2.
 */
namespace dralaria.driver.perco.module.api.impl.data;

public enum ChannelState {
    SingleUse = 0,
    Handle = 1,
    ForceClose = 2,
}
