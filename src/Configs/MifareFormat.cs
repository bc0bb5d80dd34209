/*
 * Wraps one Mifare read-format choice so that a combo box can show it and the form can send it to
 * the reader. Two static tables keyed by the same enum give the parameter string and the display
 * label. GetFormats builds one item per choice, and ToString returns the label so the combo box
 * lists it.
 */
using System.Collections.Generic;

namespace iDProxUSB.Configs
{
    class MifareFormat : IComboConfig
    {
        private MifareFormatType Value { get; set; }

        public MifareFormat(MifareFormatType value)
        {
            Value = value;
        }

        /// <summary>
        /// These are the parameter strings sent to and read from the reader. ReadConfigs matches
        /// device replies against them, so a reply not listed here leaves the combo selection
        /// unchanged.
        /// </summary>
        static Dictionary<MifareFormatType, string> MifareConfigValue = new Dictionary<MifareFormatType, string>()
        {
            {MifareFormatType.NONE, "none"},
            {MifareFormatType.MSB_W_26, "W26"},
            {MifareFormatType.LSB_W_26, "LSB64W26"},
            {MifareFormatType.LSB_32, "LSB"},
            {MifareFormatType.LSB_64, "LSB64"}
        };

        public string ConfigValue => MifareConfigValue[Value];

        static Dictionary<MifareFormatType, string> MifareText = new Dictionary<MifareFormatType, string>()
        {
            {MifareFormatType.NONE, "Padrão (MSB 64 bits)"},
            {MifareFormatType.MSB_W_26, "Wiegand 26 (MSB 24 bits)"},
            {MifareFormatType.LSB_W_26, "LSB 24 bits"},
            {MifareFormatType.LSB_32, "LSB 32 bits"},
            {MifareFormatType.LSB_64, "LSB 64 bits"}
        };

        public string Text => MifareText[Value];

        public static MifareFormat[] GetFormats()
        {
            return new MifareFormat[]
            {
                new MifareFormat(MifareFormatType.NONE),
                new MifareFormat(MifareFormatType.MSB_W_26),
                new MifareFormat(MifareFormatType.LSB_W_26),
                new MifareFormat(MifareFormatType.LSB_32),
                new MifareFormat(MifareFormatType.LSB_64)
            };
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
