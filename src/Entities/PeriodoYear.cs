/*
 * One year period, read from the periodoYear table.
 */
namespace Model.Entities
{
    public class PeriodoYear
    {
        public int Year { get; set; }
    }
}
