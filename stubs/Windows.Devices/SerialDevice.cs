// Stand-in for the Windows Runtime APIs Windows.Devices.SerialCommunication and
// Windows.Devices.Enumeration, which Mono lacks: the one device there is to find is the reader
// of Stubs.AttachedReader, listed while its file exists and its vid/pid match the selector.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Stubs;

namespace Windows.Devices.SerialCommunication
{
    public sealed class SerialDevice : IDisposable
    {
        public static string GetDeviceSelectorFromUsbVidPid(ushort vendorId, ushort productId)
        {
            return Selector(vendorId.ToString("X4"), productId.ToString("X4"));
        }

        internal static string Selector(string vendorId, string productId)
        {
            return ("USB\\VID_" + vendorId + "&PID_" + productId).ToUpperInvariant();
        }

        public static Task<SerialDevice> FromIdAsync(string deviceId)
        {
            return Task.FromResult(File.Exists(deviceId) ? new SerialDevice() : null);
        }

        /// <summary>
        /// Releases nothing in this stub, unlike the Windows class, whose Dispose closes the serial
        /// device.
        /// </summary>
        public void Dispose()
        {
        }
    }
}

namespace Windows.Devices.Enumeration
{
    using Windows.Devices.SerialCommunication;

    public sealed class DeviceInformation
    {
        public string Id { get; private set; }

        public static Task<IReadOnlyList<DeviceInformation>> FindAllAsync(string aqsFilter, IEnumerable<string> additionalProperties)
        {
            var devices = new List<DeviceInformation>();
            var reader = AttachedReader.Read();
            if (reader != null && SerialDevice.Selector(reader["vid"], reader["pid"]) == aqsFilter)
                devices.Add(new DeviceInformation { Id = AttachedReader.Path });
            return Task.FromResult<IReadOnlyList<DeviceInformation>>(devices);
        }
    }
}
