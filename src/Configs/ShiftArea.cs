/*
 * Wraps one area-code shift choice for its combo box, which is filled only for the RFID kind of
 * reader. The reader stores "0" for the 16-bit default and "1" for 32 bits.
 */
using System.Collections.Generic;

namespace iDProxUSB.Configs
{
    class ShiftArea : IComboConfig
    {
        private ShiftAreaType Value { get; set; }

        static Dictionary<ShiftAreaType, string> ShiftConfigValue = new Dictionary<ShiftAreaType, string>()
        {
            {ShiftAreaType.Shift16bits, "0"},
            {ShiftAreaType.Shift32bits, "1"}
        };

        public string ConfigValue => ShiftConfigValue[Value];

        static Dictionary<ShiftAreaType, string> ShiftText = new Dictionary<ShiftAreaType, string>()
        {
            {ShiftAreaType.Shift16bits, "Padrão (16 bits)"},
            {ShiftAreaType.Shift32bits, "32 bits"}
        };

        public string Text => ShiftText[Value];

        public ShiftArea(ShiftAreaType value)
        {
            Value = value;
        }

        /// <summary>
        /// Order matters here: index 0 is the 16-bit default selected on load. UpdateComboBoxIndex
        /// later moves to the item whose ConfigValue equals the device reply.
        /// </summary>
        public static ShiftArea[] GetFormats()
        {
            return new ShiftArea[]
            {
                new ShiftArea(ShiftAreaType.Shift16bits),
                new ShiftArea(ShiftAreaType.Shift32bits)
            };
        }

        public override string ToString()
        {
            return ShiftText[Value];
        }
    }
}
