namespace Classes
{
    /// <summary>
    /// One tracking state of a shipment.
    /// </summary>
    public class Carta_Porte_Estado
    {
    }
}
