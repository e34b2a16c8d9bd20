/*
 * Declares a read-only source that lists every year period record.
 */
using System.Collections.Generic;
using Model.Entities;
namespace Model.Abstract
{
    public interface IPeriodoYearRepository
    {
        IEnumerable<PeriodoYear> getAll();
    }
}
