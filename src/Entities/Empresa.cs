/*
 * A company, identified by Rfc, holding the fields that the company repository saves and lists.
 */
namespace Model.Entities
{
    public class Empresa
    {
        public string Rfc { get; set; }
        public string Nombre { get; set; }
        public string Direccion { get; set; }
        public string Logo { get; set; }
        public string File { get; set; }
        public string Banco { get; set; }
        public string Cuenta { get; set; }
    }
}
