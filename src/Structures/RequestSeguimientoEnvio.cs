namespace Integration.Fornecedores.Correos.Structures
{
    /// <summary>
    /// Tracking request; dato holds the shipment code.
    /// </summary>
    public class RequestSeguimientoEnvio
    {
        public string codigoCliente { get; set; } // Customer code 
        public string dato { get; set; } //shipping number and reference
        public string idioma { get; set; }
    }
}
