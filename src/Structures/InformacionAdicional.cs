/*
 * Optional label settings sent with a booking; both may be empty.
 */
namespace Integration.Fornecedores.Correos.Structures
{
    public class InformacionAdicional
    {
        public string tipoEtiqueta { get; set; } //allowed empty
        public string etiquetaPDF { get; set; } //allowed empty
    }
}
