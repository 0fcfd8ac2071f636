namespace Classes
{
    /// <summary>
    /// One tracking state of a shipment.
    /// </summary>
    public class Carta_Porte_Estado
    {
        public string CartaPorte { get; set; }
        public string Codigo { get; set; }
        public string Descricao { get; set; }
        public string Data { get; set; }
        public string Hora { get; set; }
    }
}
