// Stand-in for the CAO library and the controller's device, which can't be had here. It opens no
// connection: the device is the file that ZNPDS_DEVICE names, one NAME=value a line; a value with
// commas is an array of its numbers (double[]), an empty one is null.
using System;
using System.Collections.Generic;
using System.IO;

namespace ORiN2.ManagedCAO
{
    public class CCaoEngine : IDisposable
    {
        public List<CCaoWorkspace> Workspaces = new List<CCaoWorkspace> { new CCaoWorkspace() };

        public void Dispose()
        {
            Workspaces.Clear();
        }
    }

    public class CCaoWorkspace
    {
        public CCaoControllers Controllers = new CCaoControllers();

        public CCaoController AddController(string name, string provider, string machine, string option)
        {
            try
            {
                return new CCaoController(File.ReadAllLines(Environment.GetEnvironmentVariable("ZNPDS_DEVICE")));
            }
            catch (Exception ex)
            {
                throw new Exception("Controller " + name + " could not be connected.", ex);
            }
        }
    }

    public class CCaoControllers
    {
    }

    public class CCaoController
    {
        private Dictionary<string, string> values = new Dictionary<string, string>();

        internal CCaoController(string[] lines)
        {
            foreach (string line in lines)
            {
                string[] pair = line.Split('=', 2);
                if (pair.Length == 2)
                {
                    values[pair[0]] = pair[1];
                }
            }
        }

        public CCaoVariable AddVariable(string name, string option)
        {
            string text = values[name];
            object value = text.Contains(",") ? Array.ConvertAll(text.Split(','), part => double.Parse(part, System.Globalization.CultureInfo.InvariantCulture)) : (text.Length > 0) ? text : null;
            return new CCaoVariable { Value = value };
        }
    }

    public class CCaoVariable
    {
        public object Value;
    }
}
