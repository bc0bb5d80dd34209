// Stand-in for Control iD's iDProx USB library (ControliD.CIDBio), the maker's own and served by
// no registry: it reads and writes the reader of Stubs.AttachedReader instead of a USB device.
using System;
using System.Collections.Generic;
using System.IO;
using Stubs;

namespace ControliD
{
    // 0 success, > 0 warning, < 0 error
    public enum RetCode
    {
        SUCCESS = 0,
        WARNING_ALREADY_INITIALISED = 1,
        ERROR_NO_DEVICE = -1,
        ERROR_NOT_INITIALISED = -2,
        ERROR_PARAMETER_UNAVAILABLE = -3,
        ERROR_INVALID_FIRMWARE = -4
    }

    public enum ConfigParam { MIFARE_FORMATS, RFID_FORMATS, SHIFT_AREA, OUTPUT_FORMAT, NEWLINE }

    public class CIDBio
    {
        static bool initialised;

        static Dictionary<RetCode, string> ErrorMessage = new Dictionary<RetCode, string>()
        {
            {RetCode.SUCCESS, "Sucesso"},
            {RetCode.WARNING_ALREADY_INITIALISED, "Biblioteca já inicializada"},
            {RetCode.ERROR_NO_DEVICE, "Leitor não encontrado"},
            {RetCode.ERROR_NOT_INITIALISED, "Biblioteca não inicializada"},
            {RetCode.ERROR_PARAMETER_UNAVAILABLE, "Parâmetro indisponível no leitor"},
            {RetCode.ERROR_INVALID_FIRMWARE, "Arquivo de firmware inválido"}
        };

        public static RetCode Init()
        {
            if (initialised)
                return RetCode.WARNING_ALREADY_INITIALISED;
            if (!AttachedReader.Attached)
                return RetCode.ERROR_NO_DEVICE;

            initialised = true;
            return RetCode.SUCCESS;
        }

        public static void Terminate()
        {
            initialised = false;
        }

        public static string GetErrorMessage(RetCode code)
        {
            return ErrorMessage[code];
        }

        public RetCode GetDeviceInfo(out string version, out string serialNumber, out string initResult)
        {
            version = null;
            RetCode ret = Read("serial", out serialNumber);
            if (ret == RetCode.SUCCESS)
                ret = Read("version", out version);
            initResult = GetErrorMessage(ret);
            return ret;
        }

        public RetCode GetParameter(ConfigParam param, out string value)
        {
            return Read(param.ToString(), out value);
        }

        public RetCode SetParameter(ConfigParam param, string value)
        {
            RetCode ret = Connected();
            if (ret == RetCode.SUCCESS)
                AttachedReader.Write(param.ToString(), value);
            return ret;
        }

        public RetCode UpdateFirmware(string fileName)
        {
            try
            {
                return File.ReadAllBytes(fileName).Length > 0 ? RetCode.SUCCESS : RetCode.ERROR_INVALID_FIRMWARE;
            }
            catch (Exception)
            {
                return RetCode.ERROR_INVALID_FIRMWARE;
            }
        }

        static RetCode Connected()
        {
            if (!initialised)
                return RetCode.ERROR_NOT_INITIALISED;
            return AttachedReader.Attached ? RetCode.SUCCESS : RetCode.ERROR_NO_DEVICE;
        }

        static RetCode Read(string name, out string value)
        {
            value = null;
            RetCode ret = Connected();
            if (ret != RetCode.SUCCESS)
                return ret;
            return AttachedReader.Read().TryGetValue(name, out value) ? RetCode.SUCCESS : RetCode.ERROR_PARAMETER_UNAVAILABLE;
        }
    }
}
