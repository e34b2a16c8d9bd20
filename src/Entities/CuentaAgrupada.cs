/*
 * Links one company RFC and QB list id to a SAT account.
 */
namespace Model.Entities
{
    public class CuentaAgrupada
    {
        public string Rfc { get; set; }
        public string ListId { get; set; }
        public string AccountSat { get; set; }
    }
}
