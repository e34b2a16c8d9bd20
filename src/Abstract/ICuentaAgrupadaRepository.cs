/*
 * Declares grouped-account storage: listing by RFC, listing child accounts by RFC and list id, and
 * save and remove returning success flags.
 */
using System;
using System.Collections.Generic;
using Model.Entities;

namespace Model.Abstract
{
    public interface ICuentaAgrupadaRepository
    {
        IEnumerable<CuentaAgrupada> getCuentas(String rfc);
        IEnumerable<CuentaAgrupada> getCuentasHijas(String rfc, String listId);
        bool remove(CuentaAgrupada cuentaAgrupada);
        bool save(CuentaAgrupada cuentaAgrupada);
    }
}
