/*
 * Runs Integration.Fornecedores.Correos.dll with dotnet and checks that the three states of the
 * fixed shipment are printed one per line, in order.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Integration.Fornecedores.Correos.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void ProgramPrintsEachStateOfTheFixedShipment()
        {
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Integration.Fornecedores.Correos.dll"))
            {
                RedirectStandardOutput = true
            };
            using Process program = Process.Start(start);
            // All output is read before WaitForExit, so a full pipe cannot block the child
            // process.
            string output = program.StandardOutput.ReadToEnd();
            program.WaitForExit();

            Assert.Contains(string.Join(Environment.NewLine, "ENVIO REGISTADO", "EM TRANSITO", "ENTREGUE"), output);
        }
    }
}
