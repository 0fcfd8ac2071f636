/*
 * One package of a note; a successful Inserir writes one code into both BarCode and
 * Carta_Porte_Ext, and Id_Pacote is the "orden" the carrier returns.
 */
namespace Classes
{
    /// <summary>
    /// One package of a consignment note.
    /// </summary>
    public class clsPacotes
    {
        public int Id_Pacote { get; set; }
        public decimal Peso { get; set; }
        public decimal Altura { get; set; }
        public decimal Largura { get; set; }
        public decimal Comprimento { get; set; }
        public string Descricao { get; set; }
        public string BarCode { get; set; }
        public string Carta_Porte_Ext { get; set; }
    }
}
