/*
 * Books a shipment with the carrier's REST booking service and fetches tracking states for a list
 * of codes. Inserir maps a consignment note and its packages into a RequestEnvioNormal and
 * serializes it with Json.Net. It posts the request with basic authentication and writes the
 * returned barcodes back onto the note's packages and into a DataTable. Tracking posts one
 * RequestSeguimientoEnvio per code and appends every returned state to a list the caller supplies.
 * Both methods read credentials and the customer code from Helper on each call and keep no state
 * of their own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using Classes;

using Json.Net;
using RestSharp;
using RestSharp.Authenticators;
using Integration.Fornecedores.Correos.Helpers;
using Integration.Fornecedores.Correos.Structures;
using Integration.Fornecedores.Correos.Properties;

namespace Integration.Fornecedores.Correos
{
    public class CorreosHelper
    {
        /// <summary>
        /// Returns a table with ID, CartaPorte and Etiqueta columns and a row per booked package. A
        /// null note skips the call entirely. Inserir_Carta_Porte runs only after a
        /// successful booking, so a failed booking never saves the note.
        /// </summary>
        public static DataTable Inserir(clsCartas_Porte umaCarta_Porte, Action Inserir_Carta_Porte)
        {
            // The table is built before the null check, so a null note still gets this empty
            // three-column table back.
            DataTable table = new DataTable("CartasPorte");
            table.Columns.Add("ID", Type.GetType("System.Int32"));
            table.Columns.Add("CartaPorte", Type.GetType("System.String"));
            table.Columns.Add("Etiqueta", Type.GetType("System.String"));

            if (umaCarta_Porte != null)
            {
                // The total weight is the sum of the package weights: packages of 2.5 and 1.5 give
                // 4.0. A null Pacotes list leaves the sum at zero.
                decimal pesoTotal = 0.0M;
                umaCarta_Porte.Pacotes?.ForEach(pacote => {
                    pesoTotal += pacote.Peso;
                });

                // A zero sum, from no packages or from packages that all weigh zero, falls back to
                // the note's own Total_Kgs.
                if (pesoTotal == 0)
                    pesoTotal = umaCarta_Porte.Total_Kgs;


                // Bultos
                List<Bultos> listabultos = new List<Bultos>();
                // As in the weight sum, a null Pacotes list sends no packages.
                for (int i = 0; i < (umaCarta_Porte.Pacotes?.Count ?? 0); i++)
                {
                    // Each package becomes one Bultos. Id_Pacote fills both codBultoCli and orden,
                    // and the response is matched back to the packages on orden. Dimensions and
                    // weight are sent as their ToString() text.
                    Bultos umBulto = new Bultos();
                    umBulto.alto = umaCarta_Porte.Pacotes[i].Altura.ToString();
                    umBulto.ancho = umaCarta_Porte.Pacotes[i].Largura.ToString();
                    umBulto.largo = umaCarta_Porte.Pacotes[i].Comprimento.ToString();
                    umBulto.codBultoCli = umaCarta_Porte.Pacotes[i].Id_Pacote.ToString();
                    // codUnico is sent empty. The service fills it in for each package, and it is
                    // read back below as the barcode.
                    umBulto.codUnico = "";
                    umBulto.descripcion = umaCarta_Porte.Pacotes[i].Descricao;
                    umBulto.kilos = umaCarta_Porte.Pacotes[i].Peso.ToString();
                    umBulto.observaciones = "";
                    umBulto.orden = umaCarta_Porte.Pacotes[i].Id_Pacote.ToString();
                    umBulto.referencia = "";
                    umBulto.volumen = "";
                    listabultos.Add(umBulto);
                }

                // A postal code goes into only one of two fields and the other stays empty. For
                // country exactly "PT" it goes to the international field (codPosInt...); for any
                // other country it goes to the national field (codPosNac...). Dashes are stripped
                // when the request is built, so 1000-001 in PT is sent as codPosIntRte 1000001.
                string dpcRMT = "";
                string dpiRMT = "";
                string dpcDST = "";
                string dpiDST = "";
                if (umaCarta_Porte.PaisRemetente == "PT")
                {
                    dpiRMT = umaCarta_Porte.CodigoPostalRemetente;

                }
                else
                {
                    dpcRMT = umaCarta_Porte.CodigoPostalRemetente;

                }
                if (umaCarta_Porte.PaisDestinatario == "PT")
                {
                    dpiDST = umaCarta_Porte.CodigoPostalDestinatario;

                }
                else
                {
                    dpcDST = umaCarta_Porte.CodigoPostalDestinatario;

                }

                string nmrRMT = "";
                // Names longer than 40 characters are cut to their first 40; shorter names pass
                // unchanged. The recipient name gets the same rule below.
                if (umaCarta_Porte.NomeRemetente.Length > 40)
                {
                    nmrRMT = umaCarta_Porte.NomeRemetente.Substring(0, 40);
                }
                else
                {
                    nmrRMT = umaCarta_Porte.NomeRemetente;
                }
                string nmrDST = "";
                if (umaCarta_Porte.NomeDestinatario.Length > 40)
                {
                    nmrDST = umaCarta_Porte.NomeDestinatario.Substring(0, 40);
                }
                else
                {
                    nmrDST = umaCarta_Porte.NomeDestinatario;
                }

                // One additional-information entry is always sent, with label type and PDF left
                // empty.
                InformacionAdicional informacaoadicional = new InformacionAdicional
                {
                    tipoEtiqueta = "",
                    etiquetaPDF = ""
                };

                List<InformacionAdicional> informacaoadicionals = new List<InformacionAdicional>();
                informacaoadicionals.Add(informacaoadicional);

                // Informações gerais para o pedido
                RequestEnvioNormal rb = new RequestEnvioNormal
                {
                    solicitante = Helper.Codigo_Remetente(),
                    canalEntrada = "",//optional field
                    numEnvio = "",//optional field 
                    @ref = umaCarta_Porte.CartaPorte,
                    refCliente = umaCarta_Porte.ReferenciaCliente,
                    fecha = DateTime.Now.Date.ToString("ddMMyyyy"),
                    codRte = Helper.Codigo_Remetente(),
                    nomRte = nmrRMT,
                    nifRte = "", //optional field
                    dirRte = umaCarta_Porte.Morada1Remetente + " " + umaCarta_Porte.Morada2Remetente,
                    pobRte = umaCarta_Porte.CidadeRemetente,
                    codPosNacRte = dpcRMT.Replace("-", ""),
                    paisISORte = umaCarta_Porte.PaisRemetente,
                    codPosIntRte = dpiRMT.Replace("-", ""),
                    contacRte = umaCarta_Porte.De,
                    telefRte = umaCarta_Porte.TelefoneRemetente,
                    emailRte = umaCarta_Porte.EmailRemetente,
                    codDest = "", //optional field
                    nomDest = nmrDST,
                    nifDest = "",//optional field
                    dirDest = umaCarta_Porte.Morada1Destinatario + " " + umaCarta_Porte.Morada2Destinatario,
                    pobDest = umaCarta_Porte.CidadeDestinatario,
                    codPosNacDest = dpcDST.Replace("-", ""),
                    paisISODest = umaCarta_Porte.PaisDestinatario,
                    codPosIntDest = dpiDST.Replace("-", ""),
                    contacDest = umaCarta_Porte.Para,
                    telefDest = umaCarta_Porte.TelefoneDestinatario,
                    emailDest = umaCarta_Porte.EmailDestinatario,
                    
                    contacOtrs = "",//optional field
                    telefOtrs = "",//optional field
                    emailOtrs = "",//optional field
                    observac = umaCarta_Porte.Seguimento_Observacoes,
                    
                    numBultos = umaCarta_Porte.Total_Pacotes.ToString(),
                    kilos = pesoTotal.ToString(),
                    volumen = "",
                    alto = "",
                    largo = "",
                    ancho = "",
                    producto = umaCarta_Porte.Servico_Ext,
                    portes = "P",
                    reembolso = umaCarta_Porte.Valor.ToString(),
                    entrSabado = umaCarta_Porte.EntregaSabado ? "S" : "N",
                    seguro = "",
                    numEnvioVuelta = "",
                    listaBultos = listabultos,
                    codDirecDestino = "", // optional
                    password = Helper.Password(),
                    listaInformacionAdicional = informacaoadicionals
                };

                // The request object is serialized to a JSON string here, and that string, not the
                // object, is what AddBody receives. In the request, fecha is today's local date as
                // ddMMyyyy and portes is always "P". entrSabado is "S" or "N", reembolso comes
                // from Valor, and numBultos is Total_Pacotes, not the number of Bultos built
                // above.
                string dataStr = JsonNet.Serialize(rb);
                // The client and the request both use the booking address. The username and
                // password from configuration go into basic authentication, and the password is
                // also sent inside the body.
                var client = new RestClient(Helper.BookingURL()) { Authenticator = new HttpBasicAuthenticator(Helper.Username(), Helper.Password()) };

                // endpoint url
                var request = new RestRequest(Helper.BookingURL(), Method.Post);
                // Content-Type is set to application/json by hand to go with the pre-serialized
                // string body.
                request.RequestFormat = DataFormat.Json;
                request.AddHeader("Content-Type", "application/json");
                request.AddBody(dataStr);
                var response = client.Execute(request);
                // A failed call or an empty body becomes an exception carrying the HTTP status and
                // error.
                if (!response.IsSuccessful || string.IsNullOrEmpty(response.Content))
                    throw new Exception(string.Format("{0} - {1}", (int)response.StatusCode, response.ErrorMessage ?? response.StatusDescription));
                // Parsing happens only after the success check, so Content is non-empty here.
                ResponseEnvioNormal result = JsonNet.Deserialize<ResponseEnvioNormal>(response.Content.ToString());

                if (result.codigoRetorno == 0)
                {
                    // datosResultado becomes the note's external number. Only the first label
                    // entry is read, and that one label string is written on every row.
                    umaCarta_Porte.Num_Carta_Porte_Ext = result.datosResultado;
                    string etiqueta = result.etiqueta[0].etiqueta1;
                    // Each response package goes to the note package whose Id_Pacote is its
                    // orden, whatever order the response lists them in.
                    for (int i=0;i < result.listaBultos.Count();i++)
                    {
                        string barcodepacote = result.listaBultos[i].codUnico;
                        // orden comes back as text and is parsed back to the Id_Pacote that was
                        // sent; Int32.Parse throws on non-numeric text.
                        int pacote_id = Int32.Parse(result.listaBultos[i].orden);
                        clsPacotes pacote = umaCarta_Porte.Pacotes.Find(p => p.Id_Pacote == pacote_id);
                        // The returned codUnico is stored as both the BarCode and the
                        // Carta_Porte_Ext of the matched package.
                        pacote.BarCode = barcodepacote;
                        pacote.Carta_Porte_Ext = barcodepacote;

                        table.Rows.Add(pacote_id, barcodepacote, etiqueta);
                    }
                    // This runs only after every package has its barcode, so the saved note
                    // includes them. An exception anywhere above means it never runs.
                    Inserir_Carta_Porte();
                }
                else
                {
                    // A nonzero return code throws with the code and message: code 5 with message
                    // X gives "5 - X" followed by a line break. Nothing is saved and no table is
                    // returned.
                    StringBuilder message = new StringBuilder();
                    message.AppendLine(string.Format("{0} - {1}", result.codigoRetorno, result.mensajeRetorno));
                    throw new Exception(message.ToString());
                }
            }

            return table;
        }



        /// <summary>
        /// Tracks each code and adds its states to Estados, in order; a failure for one code is
        /// printed and the next goes on.
        /// </summary>
        public static void Tracking(List<string> CPs, List<Carta_Porte_Estado> Estados)
        {
            // The first code is printed before the loop. With an empty list, the index exception
            // is caught and its message printed, and the loop below then does nothing.
            try
            {
                Console.WriteLine(CPs[0]);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }


            // use forEach with lambda notation
            CPs.ForEach(cp =>
            {
                // use the Json.Net to serializeing the REST parameters
                RequestSeguimientoEnvio request_parameters = new RequestSeguimientoEnvio
                {
                    codigoCliente = Helper.Codigo_Remetente(),
                    dato = cp,
                    idioma = "PT"
                };
                // Codes are sent one at a time in list order, and the language is always PT.
                string strDataRest = JsonNet.Serialize(request_parameters);

                try
                {
                    // Errors from the call or from parsing, including a null body or a null
                    // estadoEnvios, all land in the catch below. The catch prints the message and
                    // goes on to the next code.
                    var client = new RestClient(Helper.TrackingURL()) { Authenticator = new HttpBasicAuthenticator(Helper.Username(), Helper.Password()) };
                    var request = new RestRequest(Helper.TrackingURL(), Method.Post);
                    request.RequestFormat = DataFormat.Json;
                    request.AddHeader("Content-Type", "application/json");
                    request.AddBody(strDataRest);
                    var response = client.Execute(request);
                    ResponseSeguimientoEnvio result = JsonNet.Deserialize<ResponseSeguimientoEnvio>(response.Content.ToString());
                    // States are appended in the order the response lists them, each tagged with
                    // the code it was fetched for. Estados therefore holds each code's states
                    // grouped in the order of CPs.
                    result.estadoEnvios.ForEach(estado => Estados.Add(new Carta_Porte_Estado
                    {
                        CartaPorte = cp,
                        Codigo = estado.codEstado,
                        Descricao = estado.descEstado,
                        Data = estado.fechaEstado,
                        Hora = estado.horaEstado
                    }));
                }
                catch (Exception e)
                {
                    // States already appended for earlier codes stay in Estados.
                    Console.WriteLine(e.Message);
                }
            });
            
        }
    }
}
