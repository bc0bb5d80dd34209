// Stand-in for the iDProx USB reader plugged into the machine: the text file named by the
// environment variable IDPROX_READER, one name=value a line (serial, version, vid, pid and one
// line per ControliD.ConfigParam). No variable or no file means no reader is plugged in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Stubs
{
    static class AttachedReader
    {
        public static string Path => Environment.GetEnvironmentVariable("IDPROX_READER");

        public static bool Attached => !string.IsNullOrEmpty(Path) && File.Exists(Path);

        // The reader's values, or null when no reader is plugged in
        public static Dictionary<string, string> Read()
        {
            if (!Attached)
                return null;

            var values = new Dictionary<string, string>();
            foreach (var line in File.ReadAllLines(Path))
            {
                int separator = line.IndexOf('=');
                if (separator > 0)
                    values[line.Substring(0, separator).Trim()] = line.Substring(separator + 1).Trim();
            }
            return values;
        }

        public static void Write(string name, string value)
        {
            var values = Read();
            values[name] = value;
            File.WriteAllLines(Path, values.Select(v => v.Key + "=" + v.Value));
        }
    }
}
