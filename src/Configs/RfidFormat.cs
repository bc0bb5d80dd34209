/*
 * Wraps one RFID read-format choice, MSB or LSB, for the read-format combo box when the reader
 * identifies as the RFID kind. ConfigValue is the string exchanged with the reader, and Text is
 * the label.
 */
using System.Collections.Generic;

namespace iDProxUSB.Configs
{
    class RfidFormat : IComboConfig
    {
        private RfidFormatType Value { get; set; }

        static Dictionary<RfidFormatType, string> RfidConfigValue = new Dictionary<RfidFormatType, string>()
        {
            {RfidFormatType.MSB, "MSB"}, {RfidFormatType.LSB, "LSB"}
        };

        public string ConfigValue => RfidConfigValue[Value];

        static Dictionary<RfidFormatType, string> RfidText = new Dictionary<RfidFormatType, string>()
        {
            {RfidFormatType.MSB, "Padrão (MSB)"}, {RfidFormatType.LSB, "LSB"}
        };

        public string Text => RfidText[Value];

        public RfidFormat(RfidFormatType value)
        {
            Value = value;
        }

        /// <summary>
        /// MSB comes first, so loading the combo with SelectedIndex 0 shows the default until
        /// ReadConfigs selects the device's stored value.
        /// </summary>
        public static RfidFormat[] GetFormats()
        {
            return new RfidFormat[]
            {
                new RfidFormat(RfidFormatType.MSB),
                new RfidFormat(RfidFormatType.LSB)
            };
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
