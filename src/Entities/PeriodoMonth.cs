/*
 * One month period: its number, which sets the sort order, and its name.
 */
namespace Model.Entities
{
    public class PeriodoMonth
    {
        public int Numero { get; set; }
        public string Nombre { get; set; }
    }
}
