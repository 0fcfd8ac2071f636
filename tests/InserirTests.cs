/*
 * Tests of CorreosHelper.Inserir. Each one books a note built by Carrier, then checks the returned
 * table, the fields Inserir writes back and what the carrier received, which is read back through
 * tracking. The save callback counts how often Inserir reports a saved note.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.Json;
using Classes;
using Integration.Fornecedores.Correos;
using Integration.Fornecedores.Correos.Structures;
using Xunit;

namespace Integration.Fornecedores.Correos.Tests
{
    public class InserirTests
    {
        [Fact]
        public void NullNoteReturnsTheEmptyTableAndSavesNothing()
        {
            int saved = 0;
            // A null note gives back the empty three-column table without calling the callback.
            DataTable table = CorreosHelper.Inserir(null, () => saved++);

            Assert.Equal(new[] { "ID", "CartaPorte", "Etiqueta" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Empty(table.Rows);
            Assert.Equal(0, saved);
        }

        [Fact]
        public void BookingCopiesTheCodesBackAndSendsTheNoteByTheRules()
        {
            clsCartas_Porte note = Carrier.Note(1.5M, 2.25M);
            int saved = 0;
            // Exactly one callback is expected for one successful booking.
            DataTable table = CorreosHelper.Inserir(note, () => saved++);

            Assert.Equal(1, saved);
            // The shipment number is written back into the note as 16 digits.
            Assert.Matches("^[0-9]{16}$", note.Num_Carta_Porte_Ext);
            Assert.Equal(2, table.Rows.Count);
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal(note.Pacotes[i].Id_Pacote, table.Rows[i]["ID"]);
                Assert.Equal(note.Pacotes[i].BarCode, table.Rows[i]["CartaPorte"]);
                Assert.Equal(note.Pacotes[i].BarCode, note.Pacotes[i].Carta_Porte_Ext);
                Assert.False(string.IsNullOrEmpty((string)table.Rows[i]["Etiqueta"]));
            }
            // Each package gets its own code.
            Assert.NotEqual(note.Pacotes[0].BarCode, note.Pacotes[1].BarCode);

            ResponseSeguimientoEnvio received = Carrier.Track(note.Num_Carta_Porte_Ext);
            Assert.Equal(note.Pacotes.Select(p => p.BarCode), received.bultoSeguimiento.Select(b => b.codUnico));
            // The package weights 1.5 + 2.25 = 3.75 are sent, not the note's Total_Kgs of 7.5.
            Assert.Equal(3.75M, decimal.Parse(received.kilos));
            // Sender "PT", "1200-195" goes in the international field as "1200195"; recipient
            // "ES", "28-013" goes in the national field as "28013".
            Assert.Equal(("1200195", ""), (received.codPosIntRte, received.codPosNacRte));
            Assert.Equal(("28013", ""), (received.codPosNacDest, received.codPosIntDest));
            Assert.Equal(note.NomeDestinatario.Substring(0, 40), received.nomDest);
            Assert.Equal(note.NomeRemetente, received.nomRte);
            Assert.Equal("S", received.entrSabado);
        }

        [Fact]
        public void PackagesAreMatchedByOrdenAndSendTheirOwnSizes()
        {
            clsCartas_Porte note = Carrier.Note(1, 2);
            // Reversed, the list order (8, 7) no longer matches the Id order, so matching by
            // position would fail.
            note.Pacotes.Reverse();
            note.Pacotes.ForEach(p => { p.Altura = 10; p.Largura = 20; p.Comprimento = p.Id_Pacote * 10; });
            DataTable table = CorreosHelper.Inserir(note, () => { });

            using JsonDocument answer = JsonDocument.Parse(Carrier.Answer(note.Num_Carta_Porte_Ext));
            foreach (JsonElement bulto in answer.RootElement.GetProperty("bultoSeguimiento").EnumerateArray())
            {
                // The carrier's "orden" is the package Id as text, so each returned package is
                // paired by Id.
                clsPacotes pacote = note.Pacotes.Single(p => p.Id_Pacote.ToString() == bulto.GetProperty("orden").GetString());
                Assert.Equal(bulto.GetProperty("codUnico").GetString(), pacote.BarCode);
                Assert.Equal(pacote.BarCode, table.Rows.Cast<DataRow>().Single(r => (int)r["ID"] == pacote.Id_Pacote)["CartaPorte"]);
                // Width 20 is shared by both packages, and length is Id × 10 (70 or 80), so each
                // package must carry its own size.
                Assert.Equal(("20", (pacote.Id_Pacote * 10).ToString()), (bulto.GetProperty("ancho").GetString(), bulto.GetProperty("largo").GetString()));
            }
        }

        [Fact]
        public void PackagesThatWeighNothingSendTheNoteTotal()
        {
            // With both weights 0, the sent weight falls back to the note's 7.5.
            clsCartas_Porte note = Carrier.Note(0, 0);
            CorreosHelper.Inserir(note, () => { });

            Assert.Equal(7.5M, decimal.Parse(Carrier.Track(note.Num_Carta_Porte_Ext).kilos));
        }

        [Fact]
        public void RefusedNoteThrowsCodeAndMessageAndSavesNothing()
        {
            clsCartas_Porte note = Carrier.Note(1, 1);
            // An empty recipient name is refused by the carrier.
            note.NomeDestinatario = "";
            int saved = 0;

            // The exception message starts with the carrier's code, " - " and its text; nothing is
            // saved or written back.
            Exception e = Assert.Throws<Exception>(() => CorreosHelper.Inserir(note, () => saved++));
            Assert.StartsWith("1 - Campo obligatorio vacio: nomDest", e.Message);
            Assert.Equal(0, saved);
            Assert.Null(note.Num_Carta_Porte_Ext);
        }
    }
}
