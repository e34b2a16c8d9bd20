/*
 * Abstracts a database connection: query hands an IDataReader to a callback, nonQuery and
 * nonQueryScalar take optional parameter lists and return ints, and commit, rollback, open and
 * close manage it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model.Helpers;

namespace Model.Abstract
{
    public interface ISqlConnectionDB
    {
        void query(string sql, Action<IDataReader> read, List<IDataParameter> parameters = null);
        int nonQuery(string sql, List<IDataParameter> parameters = null);
        int nonQueryScalar(string sql, List<IDataParameter> parameters = null);
        bool commit();
        bool rollback();
        void close();
        void open();
    }

}
