using System.Collections.Generic;

namespace Integration.Fornecedores.Correos.Structures
{
    /// <summary>
    /// Tracking response. error and mensajeError are printed but not branched on.
    /// </summary>
    public class ResponseSeguimientoEnvio
    {
        // ALL FIELDS ARE MANDATORY
        public int error { get; set; }
        public string mensajeError { get; set; }
        public string resultado { get; set; }
        public string numEnvio { get; set; }
        public string @ref { get; set; } // Numero de Carta-porte
        public string refCliente { get; set; }
        /// <summary>
        /// Date format noted as yyymmddd, which does not match the yyyymmdd noted on the state
        /// fields.
        /// </summary>
        public string fecha { get; set; } // yyymmddd formato
        public string codRte { get; set; } // Codigo C/No da A3
        public string nomRte { get; set; } // Nome F/No da A3
        public string nifRte { get; set; } // TaxID contribuente do DE
        public string dirRte { get; set; } // Morada F/No da A3
        public string pobRte { get; set; } // Localidade F/No da A3
        public string codPosNacRte { get; set; } // Codigo postal do Remetente
        public string paisISORte { get; set; } // ISO do país do remetente : PT / ES / FR / etc .
        public string codPosIntRte { get; set; } // Codigo postal Internacional 
        public string contacRte { get; set; } // Nome da pessoa do contacto
        public string telefRte { get; set; } // Telemovel
        public string emailRte { get; set; } // E-mail : null
        public string codDest { get; set; }
        public string nomDest { get; set; }
        public string nifDest { get; set; }
        public string dirDest { get; set; }
        public string pobDest { get; set; }
        public string codPosNacDest { get; set; } // Codigo postal do Destinatário
        public string paisISODest { get; set; } // ISO de 2 digitos do país do destinatario Ex.: PT, FR, FL
        public string codPosIntDest { get; set; } // Codigo postal Internacional 
        public string contacDest { get; set; } // Nome da pessoa do contacto
        public string telefDest { get; set; } // Telemovel do cliente
        public string emailDest { get; set; } // E-mail
        public string contacOtrs { get; set; }
        public string telefOtrs { get; set; }
        public string emailOtrs { get; set; } 
        public string observac { get; set; }
        public string numBultos { get; set; }
        public string kilos { get; set; }
        public string volumen { get; set; }
        public string alto { get; set; }
        public string largo { get; set; }
        public string ancho { get; set; }
        public string producto { get; set; } // Sigla do produto ( no  caso de produto internacional, consultar o produto) 
        public string portes { get; set; } // Tipo Portes (P=Pagados, D=Debidos, F=Pagador Factura, O=Pagador otro) 
        public string reembolso { get; set; } // Importe reembolso contra entrega 
        public string entrSabado { get; set; } // Entrega en sábado (Se: Si, No);
        public string seguro { get; set; } // Importe seguro de envío
        public string codEstado { get; set; }
        public string descEstado { get; set; }
        public string fechaEstado { get; set; } //yyyymmdd formato
        public string horaEstado { get; set; }
        public string codIncEstado { get; set; }
        public string descIncEstado { get; set; }
        /// <summary>
        /// Per package tracking states, each tied to its package by orden and codUnico.
        /// </summary>
        public List<Bulto_Seguimento> bultoSeguimiento { get; set; }
        /// <summary>
        /// Shipment state history; each entry is printed in list order.
        /// </summary>
        public List<Estado_Envios> estadoEnvios { get; set; }
    }
    /// <summary>
    /// Tracking state of one package.
    /// </summary>
    public class Bulto_Seguimento
    {
        public string orden { get; set; } // Number of storage
        public string codUnico { get; set; } //Shipping number
        public string referencia { get; set; } // Numero de Carta-porte
        public string codEstado { get; set; }
        public string descEstado { get; set; }
        public string fechaEstado { get; set; } //yyyymmdd formato
        public string horaEstado { get; set; }
        public string codIncEstado { get; set; }
        public string descIncEstado { get; set; }
    }

    /// <summary>
    /// One state in the shipment's history, with date yyyymmdd and time hh:mm.
    /// </summary>
    public class Estado_Envios
    {
        // ALL FIELDS ARE MANDATORY
        public string codEstado { get; set; }
        public string descEstado { get; set; }
        public string fechaEstado { get; set; } //yyyymmdd formato
        public string horaEstado { get; set; } // hh:mm
        public string codIncEstado { get; set; }
        public string descIncEstado { get; set; }
    }
}
