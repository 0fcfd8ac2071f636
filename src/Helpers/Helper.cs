/*
 * Supplies connection settings for the integration. The username, password and customer code are
 * read from appSettings under fixed keys, and the booking and tracking addresses are constants. A
 * missing key gives null.
 */
using System.Configuration;
using Integration.Fornecedores.Correos.Properties;

namespace Integration.Fornecedores.Correos.Helpers
{
    public class Helper
    {
        public static string Username()
        {
            return ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.CORREOS.USER"];
        }
        public static string Password()
        {
            return ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.CORREOS.PASSWORD"];
        }
        /// <summary>
        /// In bookings this value is both the requester and the sender code; in tracking it is the
        /// customer code.
        /// </summary>
        public static string Codigo_Remetente()
        {
            return ConfigurationManager.AppSettings["Transportes.Integration.Fornecedores.CORREOS.Codigo_Remetente"];
        }

        public static string TrackingURL()
        {
            return "https://www.cexpr.es/wspsc/apiRestSeguimientoEnviosk8s/json/seguimientoEnvio";
        }
        public static string BookingURL()
        {
            return "https://www.cexpr.es/wsps/apiRestGrabacionEnviok8s/json/grabacionEnvio";
        }
    }
}
