/*
 * Test helpers that build a two-package note and ask the carrier's tracking endpoint about a
 * shipment number. Track parses the raw JSON that Answer returns, and some tests read that JSON
 * directly. The account, codes and URL all come from Helper.
 */
using Classes;
using Integration.Fornecedores.Correos.Helpers;
using Integration.Fornecedores.Correos.Structures;
using Json.Net;
using RestSharp;
using RestSharp.Authenticators;
using System.Collections.Generic;

namespace Integration.Fornecedores.Correos.Tests
{
    /// <summary>
    /// Test data and what the carrier stand-in answers about a shipment, read with the account
    /// from App.config.
    /// </summary>
    internal static class Carrier
    {
        /// <summary>
        /// Total_Kgs stays 7.5 whatever the two weights are, so tests can tell package weights from
        /// the note total.
        /// </summary>
        public static clsCartas_Porte Note(decimal peso1, decimal peso2)
        {
            // The recipient name is longer than 40 characters and both postal codes have
            // separators, so the tests can see the truncation and the stripping.
            return new clsCartas_Porte
            {
                CartaPorte = "CP-TESTE",
                ReferenciaCliente = "REF-1",
                Total_Kgs = 7.5M,
                Total_Pacotes = 2,
                EntregaSabado = true,
                NomeRemetente = "Armazem Central",
                PaisRemetente = "PT",
                CodigoPostalRemetente = "1200-195",
                NomeDestinatario = "Distribuciones Garcia Hermanos y Asociados SL",
                PaisDestinatario = "ES",
                CodigoPostalDestinatario = "28-013",
                Pacotes = new List<clsPacotes>
                {
                    new clsPacotes { Id_Pacote = 7, Peso = peso1, Descricao = "Caixa A" },
                    new clsPacotes { Id_Pacote = 8, Peso = peso2, Descricao = "Caixa B" }
                }
            };
        }

        public static ResponseSeguimientoEnvio Track(string numero)
        {
            return JsonNet.Deserialize<ResponseSeguimientoEnvio>(Answer(numero));
        }

        /// <summary>
        /// The tracking answer as sent, whose packages also hold the fields they were booked with.
        /// </summary>
        public static string Answer(string numero)
        {
            // Basic authentication with the configured user and password is set on the client, so
            // it applies to the request below.
            var client = new RestClient(Helper.TrackingURL()) { Authenticator = new HttpBasicAuthenticator(Helper.Username(), Helper.Password()) };
            var request = new RestRequest(Helper.TrackingURL(), Method.Post);
            // The body is the serialized RequestSeguimientoEnvio, asking in language "PT" for the
            // number given, under the configured sender code.
            request.AddStringBody(JsonNet.Serialize(new RequestSeguimientoEnvio { codigoCliente = Helper.Codigo_Remetente(), dato = numero, idioma = "PT" }), DataFormat.Json);
            // Only the response body is returned; the status is not checked here.
            return client.Execute(request).Content;
        }
    }
}
