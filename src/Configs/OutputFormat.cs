/*
 * Wraps one output-format choice for the output combo box. Static tables keyed by the enum give
 * the string exchanged with the reader and the label shown. GetFormats yields the three items in
 * combo order, and ToString returns the label.
 */
using System.Collections.Generic;

namespace iDProxUSB.Configs
{
    class OutputFormat : IComboConfig
    {
        private OutputFormatType Value { get; set; }

        /// <summary>
        /// An enum value missing from this table makes ConfigValue throw KeyNotFoundException, so
        /// any value added to the enum needs entries here and in OutputText.
        /// </summary>
        static Dictionary<OutputFormatType, string> OutputConfigValue = new Dictionary<OutputFormatType, string>()
        {
            {OutputFormatType.Decimal, "dec"},
            {OutputFormatType.Hexadecimal, "hex"},
            {OutputFormatType.FacilityAndID, "fac+id"}
        };

        public string ConfigValue => OutputConfigValue[Value];

        static Dictionary<OutputFormatType, string> OutputText = new Dictionary<OutputFormatType, string>()
        {
            {OutputFormatType.Decimal, "Decimal"},
            {OutputFormatType.Hexadecimal, "Hexadecimal"},
            {OutputFormatType.FacilityAndID, "Área e código"}
        };

        public string Text => OutputText[Value];

        public OutputFormat(OutputFormatType value)
        {
            Value = value;
        }

        public static OutputFormat[] GetFormats()
        {
            return new OutputFormat[]
            {
                new OutputFormat(OutputFormatType.Decimal),
                new OutputFormat(OutputFormatType.Hexadecimal),
                new OutputFormat(OutputFormatType.FacilityAndID)
            };
        }

        public override string ToString()
        {
            return OutputText[Value];
        }
    }
}
