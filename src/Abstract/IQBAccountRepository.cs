/*
 * Declares QBAccount lookup: all accounts for an RFC, or the one matching a grouped account.
 */
using System.Collections.Generic;
using Model.Entities;

namespace Model.Abstract
{
    public interface IQBAccountRepository
    {
        IEnumerable<QBAccount> getAccounts(string rfc);
        QBAccount getAccountBy(CuentaAgrupada cuentaAgrupada);
    }
}
