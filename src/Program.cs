/*
 * Opens a TCP connection through the ORiN2 CAO engine to a controller served by the ZNPDS
 * provider, reads three variables and prints each as a labelled line. The engine is disposed in
 * the finally block whether or not the reads succeed.
 */
using System;

namespace Sample
{
    class Program
    {
        static void Main(string[] args)
        {
            ORiN2.ManagedCAO.CCaoEngine engine = null;

            try
            {
                engine = new ORiN2.ManagedCAO.CCaoEngine();

                ORiN2.ManagedCAO.CCaoWorkspace workspace = engine.Workspaces[0];
                ORiN2.ManagedCAO.CCaoControllers controllers = workspace.Controllers;

                string connect_info = "Conn=TCP:192.168.0.10,ConnTimout=5000,Timout=5000";
                ORiN2.ManagedCAO.CCaoController controller = workspace.AddController("ZNPDS_Sample", "CaoProv.OMRON.ZNPDS", null, connect_info);

                // Each variable is added and read at once, and a null value prints as an empty
                // string after its label.
                object value = controller.AddVariable("@ERROR_STATUS", null).Value;
                string output = (value != null) ? System.Convert.ToString(value) : String.Empty;
                Console.WriteLine("@ERROR_STATUS:" + output);

                value = controller.AddVariable("@MODE", null).Value;
                output = (value != null) ? System.Convert.ToString(value) : String.Empty;
                Console.WriteLine("@MODE:" + output);

                // A value that is not an array prints as an empty string.
                value = controller.AddVariable("@MEASUREMENT", null).Value;
                // Any array, object[] or of a value type such as double[], is joined element by element.
                output = (value is Array array) ? String.Join(",", System.Linq.Enumerable.Cast<object>(array)) : String.Empty;
                Console.WriteLine("@MEASUREMENT:" + output);
            }
            catch (Exception ex)
            {
                // Any failure stops the remaining reads, and only the exception message is
                // printed.
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // The engine is still null here if its constructor threw, so there is nothing to
                // dispose.
                if (engine != null)
                {
                    engine.Dispose();
                    engine = null;
                }
            }
        }
    }
}
