/*
 * Declares a read-only source that lists every month period record.
 */
using System.Collections.Generic;
using Model.Entities;

namespace Model.Abstract
{
    public interface IPeriodoMonthRepository
    {
        IEnumerable<PeriodoMonth> getAll();
    }
}
