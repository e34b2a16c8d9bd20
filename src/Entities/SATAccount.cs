/*
 * One SAT catalogue entry: an account code and its name.
 */
namespace Model.Entities
{
    public class SATAccount
    {
        public string AccountSat { get; set; }
        public string Nombre { get; set; }
    }
}
