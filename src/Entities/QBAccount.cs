/*
 * One QB account of a company, identified by Rfc and ListId. Padre holds the parent account's
 * ListId, which the grouped-account child lookup joins on.
 */
using System;

namespace Model.Entities
{
    public class QBAccount
    {
        public string AccountQB { get; set; }
        public string Nombre { get; set; }
        public string ListId { get; set; }
        public string Descripcion { get; set; }
        public string Nivel { get; set; }
        public DateTime Fecha { get; set; }
        public string Naturaleza { get; set; }
        public string CtaBanco { get; set; }
        public string Banco { get; set; }
        public string Tipo { get; set; }
        public string SpecialAccount { get; set; }
        public string Rfc { get; set; }
        public string Padre { get; set; }
    }
}
