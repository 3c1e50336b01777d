/*
 * Classifies device message codes and state names that belong to vibration (segment) channel
 * events.
 */
using dralaria.driver.st_perimetr.module.api.enums;

namespace dralaria.driver.st_perimetr.module.extensions
{
    public static class VibroChannelExt
    {
        /// <summary>
        /// Returns true only for CONNECTION_LOSS, NOISE, CLR_NOISE and ALARM, and false for every
        /// other code.
        /// </summary>
        internal static bool IsSegmentLoopChannelEvent(this MessagePUICode message)
        {
            switch (message)
            {
                case MessagePUICode.CONNECTION_LOSS:
                case MessagePUICode.NOISE:
                case MessagePUICode.CLR_NOISE:
                case MessagePUICode.ALARM:
                    {
                        return true;
                    }
            }

            return false;
        }

        /// <summary>
        /// These four names are the states that segment channels keep until they are cleared
        /// explicitly, and that a loop clears on its children when it drops them.
        /// </summary>
        public static bool IsEventState(this string state) =>
            state is "ALARM" or "STATE_NOISE_ON" or "STATE_NOISE_OFF" or "CONNECTION_LOSS";
    }
}
