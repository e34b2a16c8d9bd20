/*
 * Declares a read-only source listing every SATAccount, with no filter.
 */
using System.Collections.Generic;
using Model.Entities;

namespace Model.Abstract
{
    public interface ISATAccountRepository
    {
        IEnumerable<SATAccount> getAccounts();
    }
}
