/*
 * A booking response as parsed from JSON. codigoRetorno 0 means success, datosResultado carries
 * the shipment number, and listaBultos returns each package with its barcode in codUnico.
 */
using System.Collections.Generic;

namespace Integration.Fornecedores.Correos.Structures
{
    public class ResponseEnvioNormal
    {
        // ALL FIELDS ARE MANDATORY
        public int codigoRetorno { get; set; }
        public string mensajeRetorno { get; set; }
        public string datosResultado { get; set; }
        public List<Bultos> listaBultos { get; set; }
        public List<list_etiqueta> etiqueta { get; set; }
        public string numRecogida { get; set; }
        public string fechaRecogida { get; set; }
        public string horaRecogidaDesde { get; set; }
        public string horaRecogidaHasta { get; set; }
        public string direccionRecogida { get; set; }
        public string poblacionRecogida { get; set; }
    }

    /// <summary>
    /// One label entry; Inserir reads etiqueta1 from the first entry only.
    /// </summary>
    public class list_etiqueta
    {
        public string etiqueta1 { get; set; }
    }
}
