using System.Collections.Generic;

namespace Integration.Fornecedores.Correos.Structures
{
    /// <summary>
    /// Booking request body. Every field is a string, numbers included, and each is sent even when
    /// empty.
    /// </summary>
    public class RequestEnvioNormal
    {
        // ALL FIELDS ARE MANDATORY
        public string solicitante { get; set; }
        public string canalEntrada { get; set; }//allowed empty
        public string numEnvio { get; set; }//allowed empty
        /// <summary>
        /// Receives the note's CartaPorte; @ escapes the C# keyword, so the JSON name is ref.
        /// </summary>
        public string @ref { get; set; } // Numero de Carta-porte
        public string refCliente { get; set; }
        /// <summary>
        /// Day, month, four-digit year with no separators, e.g. 05032024.
        /// </summary>
        public string fecha { get; set; } // ddmmyyyy formato
        public string codRte { get; set; } // Codigo C/No da A3
        public string nomRte { get; set; } // Nome F/No da A3
        public string nifRte { get; set; } //allowed empty // TaxID contribuente do DE
        public string dirRte { get; set; } // Morada F/No da A3
        public string pobRte { get; set; } // Localidade F/No da A3
        public string codPosNacRte { get; set; } // Codigo postal do Remetente
        public string paisISORte { get; set; } // ISO do país do remetente : PT / ES / FR / etc .
        /// <summary>
        /// Filled only for PT; the national field is empty then.
        /// </summary>
        public string codPosIntRte { get; set; } // Codigo postal Internacional 
        public string contacRte { get; set; } // Nome da pessoa do contacto
        public string telefRte { get; set; } // Telemovel
        public string emailRte { get; set; } // E-mail : null
        public string codDest { get; set; } //allowed empty
        public string nomDest { get; set; }
        public string nifDest { get; set; } //allowed empty
        public string dirDest { get; set; } //allowed empty
        public string pobDest { get; set; }//allowed empty
        public string codPosNacDest { get; set; } // Codigo postal do Destinatário
        public string paisISODest { get; set; } // ISO de 2 digitos do país do destinatario Ex.: PT, FR, FL
        public string codPosIntDest { get; set; } // Codigo postal Internacional 
        public string contacDest { get; set; } // Nome da pessoa do contacto
        public string telefDest { get; set; } // Telemovel do cliente
        public string emailDest { get; set; } // E-mail
        public string contacOtrs { get; set; } //allowed empty
        public string telefOtrs { get; set; } //allowed empty
        public string emailOtrs { get; set; } //allowed empty
        public string observac { get; set; }
        public string numBultos { get; set; }
        /// <summary>
        /// Total weight as decimal.ToString(), so the separator follows the current culture.
        /// </summary>
        public string kilos { get; set; }
        public string volumen { get; set; } //allowed empty
        public string alto { get; set; } //allowed empty
        public string largo { get; set; } //allowed empty
        public string ancho { get; set; } //allowed empty
        public string producto { get; set; } // Sigla do produto ( no  caso de produto internacional, consultar o produto) 
        public string portes { get; set; } // Tipo Portes (P=Pagados, D=Debidos, F=Pagador Factura, O=Pagador otro) 
        /// <summary>
        /// Cash on delivery amount taken from the note's Valor.
        /// </summary>
        public string reembolso { get; set; } // Importe reembolso contra entrega 
        /// <summary>
        /// Sent as S or N.
        /// </summary>
        public string entrSabado { get; set; } // Entrega en sábado (Se: Si, No);
        public string seguro { get; set; } // Importe seguro de envío
        public string numEnvioVuelta { get; set; }
        public List<Bultos> listaBultos { get; set; }
        public string codDirecDestino { get; set; } //allowed empty
        public string password { get; set; }
        public List<InformacionAdicional> listaInformacionAdicional { get; set; } //allowed empty
    }
}
