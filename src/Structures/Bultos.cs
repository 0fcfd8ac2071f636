namespace Integration.Fornecedores.Correos.Structures
{
    /// <summary>
    /// One package, used both in the booking request and in the booking response.
    /// </summary>
    public class Bultos
    {
        // ALL FIELDS ARE MANDATORY
        public string alto { get; set; } //allowed empty
        public string ancho { get; set; } //allowed empty
        public string codBultoCli { get; set; } //allowed empty
        /// <summary>
        /// Empty in the request; the response holds the package barcode stored on the note.
        /// </summary>
        public string codUnico { get; set; } //allowed empty
        public string descripcion { get; set; }
        public string kilos { get; set; } //allowed empty
        public string largo { get; set; } //allowed empty
        public string observaciones { get; set; } //allowed empty
        /// <summary>
        /// Carries Id_Pacote in the request.
        /// </summary>
        public string orden { get; set; } // Number of storage
        public string referencia { get; set; } //allowed empty
        public string volumen { get; set; } //allowed empty
    }
}
