using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Classes;
using Integration.Fornecedores.Correos;
using Json.Net;

namespace Booking
{
    /// <summary>
    /// Books the consignment note in the JSON file named by the first argument, as the shipping
    /// system does, then tracks the booked shipment.
    /// </summary>
    internal class Program
    {
        static void Main(string[] args)
        {
            clsCartas_Porte nota = JsonNet.Deserialize<clsCartas_Porte>(File.ReadAllText(args[0]));

            DataTable pacotes = CorreosHelper.Inserir(nota, () => Console.WriteLine("Saved note " + nota.CartaPorte));
            Console.WriteLine("Shipment " + nota.Num_Carta_Porte_Ext);
            foreach (DataRow pacote in pacotes.Rows)
            {
                Console.WriteLine("Package {0}: {1} label {2}", pacote["ID"], pacote["CartaPorte"], pacote["Etiqueta"]);
            }

            List<Carta_Porte_Estado> estados = new List<Carta_Porte_Estado>();
            CorreosHelper.Tracking(new List<string> { nota.Num_Carta_Porte_Ext }, estados);
            foreach (Carta_Porte_Estado estado in estados)
            {
                Console.WriteLine("State {0} {1} {2} {3}", estado.Codigo, estado.Descricao, estado.Data, estado.Hora);
            }
        }
    }
}
