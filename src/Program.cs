/*
 * A console entry point that sends one tracking request for a fixed code. It prints the raw
 * response, the error fields and the description of each state. It builds the same request as
 * CorreosHelper.Tracking but calls ExecuteAsync, and Main blocks on the task with Wait.
 */
using System;
using Integration.Fornecedores.Correos.Helpers;
using Integration.Fornecedores.Correos.Structures;
using Json.Net;
using RestSharp;
using RestSharp.Authenticators;
using System.Threading.Tasks;

namespace Integration.Fornecedores.Correos
{
    internal class Program
    {
        static void Main()
        {
            // Wait blocks until the request finishes. Exceptions inside Tracking are caught and
            // printed there, so this does not normally throw.
            Tracking().Wait();
        }

        public static async Task Tracking()
        {
            // use the Json.Net to serializeing the REST parameters
            RequestSeguimientoEnvio request_parameters = new RequestSeguimientoEnvio
            {
                
                codigoCliente = Helper.Codigo_Remetente(),
                dato = "6330005498665960",
                idioma = "PT"
            };
            string strDataRest = JsonNet.Serialize(request_parameters);

            try
            {
                // build the RestClient and RestRequest
                var client = new RestClient(Helper.TrackingURL()) { Authenticator = new HttpBasicAuthenticator(Helper.Username(), Helper.Password()) };
                var request = new RestRequest(Helper.TrackingURL(), Method.Post)
                {
                    RequestFormat = DataFormat.Json
                };
                // add header content - json
                request.AddHeader("Content-Type", "application/json");
                request.AddBody(strDataRest);

                // execute the request
                RestResponse response = await client.ExecuteAsync(request);

                // The raw body is printed right after parsing. If estadoEnvios is null, the body
                // and error fields still appear before the loop throws into the catch.
                ResponseSeguimientoEnvio result = JsonNet.Deserialize<ResponseSeguimientoEnvio>(response.Content.ToString());
                Console.WriteLine(response.Content);
                Console.WriteLine(result.error);
                Console.WriteLine(result.mensajeError);
                var list = result.estadoEnvios;
                for (int i = 0; i < list.Count; i++)
                {
                    Console.WriteLine(list[i].descEstado);
                }

            }
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        
    }
}
