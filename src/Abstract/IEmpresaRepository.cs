/*
 * Declares company storage: listing all companies, plus save, update and delete that report
 * success as booleans.
 */
using System.Collections.Generic;
using Model.Entities;

namespace Model.Abstract
{
    public interface IEmpresaRepository
    {
        IEnumerable<Empresa> getEmpresas();
        bool save(Empresa empresa);
        bool update(Empresa empresa);

        bool delete(Empresa empresa);
    }
}
