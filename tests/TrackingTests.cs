/*
 * Tests of CorreosHelper.Tracking, which adds each state of the listed shipments to the list it is
 * given. An unknown number adds nothing. An empty list makes it print an error instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Classes;
using Integration.Fornecedores.Correos;
using Xunit;

namespace Integration.Fornecedores.Correos.Tests
{
    public class TrackingTests
    {
        [Fact]
        public void KnownShipmentAddsItsStatesInOrderAndAnUnknownCodeNothing()
        {
            var estados = new List<Carta_Porte_Estado>();
            // The unknown number comes first, so the test checks that it neither stops the loop
            // nor adds any state.
            CorreosHelper.Tracking(new List<string> { "0000000000000000", "6330005498665960" }, estados);

            Assert.Equal(new[] { "ENVIO REGISTADO", "EM TRANSITO", "ENTREGUE" }, estados.Select(e => e.Descricao));
            Assert.Equal(new[] { "1", "2", "3" }, estados.Select(e => e.Codigo));
            Assert.All(estados, e => Assert.Equal("6330005498665960", e.CartaPorte));
            // The last state keeps its date as yyyyMMdd and its time as HH:mm, both as strings.
            Assert.Equal(("20261204", "11:05"), (estados[2].Data, estados[2].Hora));
        }

        [Fact]
        public void EmptyListPrintsTheErrorAndAddsNothing()
        {
            var estados = new List<Carta_Porte_Estado>();
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                // No exception is expected here; the error text is caught from the console
                // instead.
                CorreosHelper.Tracking(new List<string>(), estados);
            }
            finally
            {
                // The console is restored in finally, so later tests still write to the real
                // output.
                Console.SetOut(console);
            }

            Assert.Contains("Index was out of range", output.ToString());
            Assert.Empty(estados);
        }
    }
}
