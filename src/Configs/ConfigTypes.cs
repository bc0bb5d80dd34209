/*
 * Declares four internal enums of named option values for output, Mifare, RFID and shift-area
 * settings.
 */
namespace iDProxUSB.Configs {
    internal enum OutputFormatType { Decimal, Hexadecimal, FacilityAndID };

    internal enum MifareFormatType { NONE, MSB_W_26, LSB_W_26, LSB_32, LSB_64 }

    internal enum RfidFormatType { MSB, LSB }

    internal enum ShiftAreaType { Shift16bits, Shift32bits }
}
