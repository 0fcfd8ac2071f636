/*
 * Consignment note that Program reads from JSON and CorreosHelper.Inserir books; the tests read
 * booking results back from it. After a successful booking, Num_Carta_Porte_Ext holds a 16-digit
 * shipment number and each package holds its own code. A refused note keeps Num_Carta_Porte_Ext
 * null.
 */
using System.Collections.Generic;

namespace Classes
{
    /// <summary>
    /// Consignment note of the shipping system, with only the members this integration uses.
    /// </summary>
    public class clsCartas_Porte
    {
        /// <summary>
        /// Each package becomes one row of the table Inserir returns, matched back by Id_Pacote.
        /// </summary>
        public List<clsPacotes> Pacotes { get; set; }
        /// <summary>
        /// The tests expect this total to be sent as the weight when every package weighs 0.
        /// </summary>
        public decimal Total_Kgs { get; set; }
        public decimal Valor { get; set; }
        public int Total_Pacotes { get; set; }
        /// <summary>
        /// True is expected to reach the carrier as "S".
        /// </summary>
        public bool EntregaSabado { get; set; }
        public string CartaPorte { get; set; }
        public string ReferenciaCliente { get; set; }
        public string Num_Carta_Porte_Ext { get; set; }
        public string NomeRemetente { get; set; }
        public string Morada1Remetente { get; set; }
        public string Morada2Remetente { get; set; }
        public string CidadeRemetente { get; set; }
        /// <summary>
        /// The tests expect "1200-195" to arrive as "1200195", without the hyphen.
        /// </summary>
        public string CodigoPostalRemetente { get; set; }
        public string PaisRemetente { get; set; }
        public string De { get; set; }
        public string TelefoneRemetente { get; set; }
        public string EmailRemetente { get; set; }
        /// <summary>
        /// The tests expect only the first 40 characters of this name to be sent.
        /// </summary>
        public string NomeDestinatario { get; set; }
        public string Morada1Destinatario { get; set; }
        public string Morada2Destinatario { get; set; }
        public string CidadeDestinatario { get; set; }
        public string CodigoPostalDestinatario { get; set; }
        public string PaisDestinatario { get; set; }
        public string Para { get; set; }
        public string TelefoneDestinatario { get; set; }
        public string EmailDestinatario { get; set; }
        public string Seguimento_Observacoes { get; set; }
        public string Servico_Ext { get; set; }
    }
}
