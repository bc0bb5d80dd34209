/*
 * Maps the newline checkbox state to the string sent to the reader: false gives "0" and true gives
 * "1".
 */
using System.Collections.Generic;

namespace iDProxUSB.Configs
{
    class EnterHID
    {
        static Dictionary<bool, string> EnterHIDConfigValue = new Dictionary<bool, string>()
        {
            {false, "0"},
            {true, "1"}
        };
        public static string ConfigValue(bool value)
        {
            return EnterHIDConfigValue[value];
        }
    }
}
