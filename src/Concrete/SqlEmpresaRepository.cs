/*
 * Reads and writes company rows in the Compania table through an ISqlConnectionDB, with a
 * FactorySqlConnection both supplying a default connection and building named parameters. Reads
 * pass query a callback that turns each row into an Empresa via readEmpresa. Writes pair a SQL
 * string from one of the query builders with the seven parameters from getParameters and run
 * nonQuery. Write methods catch any exception, print it to the console and return false, so
 * callers see only a boolean.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model.Abstract;
using Model.Entities;
using Model.Helpers;

namespace Model.Concrete
{
    public class SqlEmpresaRepository: IEmpresaRepository
    {
        private ISqlConnectionDB sqlConnection;
        /// <summary>
        /// Kept after construction because getParameters uses it to build every parameter.
        /// </summary>
        private FactorySqlConnection factoryConnection;

        /// <summary>
        /// A caller-supplied connection is used as given; when none (null) is passed, the factory
        /// creates one.
        /// </summary>
        public SqlEmpresaRepository(ISqlConnectionDB sqlConnection = null)
        {
            this.factoryConnection = new FactorySqlConnection();

            if (sqlConnection == null)
            {
                sqlConnection = factoryConnection.getConnection();
            }

            this.sqlConnection = sqlConnection;
        }

        /// <summary>
        /// Runs the select with an empty parameter list; the callback adds one Empresa per row it
        /// receives, so an empty table yields an empty list rather than null.
        /// </summary>
        public IEnumerable<Empresa> getEmpresas()
        {
            List<Empresa> empresas = new List<Empresa>();
            string sql = queryGetEmpresas();
            List<IDataParameter> parameters = new List<IDataParameter>();

            sqlConnection.query(sql, delegate (IDataReader dataReader){
                Empresa empresa = new Empresa();
                readEmpresa(dataReader, empresa);
                empresas.Add(empresa);
            }, parameters);
            return empresas;
        }

        /// <summary>
        /// Returns true as soon as nonQuery returns without throwing; the row count it returns is
        /// ignored, so true means only that no exception was raised.
        /// </summary>
        public bool save(Empresa empresa)
        {
            bool volver = false;

            try
            {
                string sql = querySave();
                List<IDataParameter> parameters = getParameters(empresa);

                sqlConnection.nonQuery(sql, parameters);
                volver = true;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e);
            }
            return volver;
        }

        /// <summary>
        /// Follows the same pattern as save; because the row count is discarded, updating an RFC
        /// that has no row still returns true.
        /// </summary>
        public bool update(Empresa empresa)
        {
            bool volver = false;

            try
            {
                string sql = queryUpdate();
                List<IDataParameter> parameters = getParameters(empresa);

                sqlConnection.nonQuery(sql, parameters);
                volver = true;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e);
            }
            return volver;
        }

        /// <summary>
        /// Sends all seven parameters, though the statement uses only the rfc value; an RFC with no
        /// matching row deletes nothing and still returns true.
        /// </summary>
        public bool delete(Empresa empresa)
        {
            bool volver = false;

            try
            {
                string sql = queryDelete();
                List<IDataParameter> parameters = getParameters(empresa);

                sqlConnection.nonQuery(sql, parameters);
                volver = true;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e);
            }
            return volver;
        }

        /// <summary>
        /// Maps each column by name through the parseToString reader extension; the uri column
        /// fills the File property.
        /// </summary>
        private void readEmpresa(IDataReader dataReader, Empresa empresa)
        {
            empresa.Rfc = dataReader.parseToString("rfc");
            empresa.Nombre = dataReader.parseToString("nombre");
            empresa.Direccion = dataReader.parseToString("direccion");
            empresa.Logo = dataReader.parseToString("logo");
            empresa.File = dataReader.parseToString("uri");
            empresa.Banco = dataReader.parseToString("banco");
            empresa.Cuenta = dataReader.parseToString("cuenta");
        }
        private List<IDataParameter> getParameters(Empresa empresa)
        {
            List<IDataParameter> parameters = new List<IDataParameter>();

            parameters.Add(factoryConnection.getParameter("@Rfc", empresa.Rfc));
            parameters.Add(factoryConnection.getParameter("@Nombre", empresa.Nombre));
            parameters.Add(factoryConnection.getParameter("@Direccion", empresa.Direccion));
            parameters.Add(factoryConnection.getParameter("@Logo", empresa.Logo));
            parameters.Add(factoryConnection.getParameter("@Uri", empresa.File));
            parameters.Add(factoryConnection.getParameter("@Banco", empresa.Banco));
            parameters.Add(factoryConnection.getParameter("@Cuenta", empresa.Cuenta));
            return parameters;
        }

        /// <summary>
        /// Inserts all seven columns; only the table name is formatted into the text, while every
        /// value goes through a parameter.
        /// </summary>
        string querySave()
        {
            string table = "Compania";
            string query = String.Format("INSERT INTO {0}(rfc, nombre, direccion, logo, uri, banco, cuenta) " +
                "VALUES (@rfc, @nombre, @direccion, @logo, @uri, @banco, @cuenta)", table);
            return query;
        }
        /// <summary>
        /// Updates every column except rfc, which only selects the row, so an Empresa's RFC cannot
        /// be changed through this statement.
        /// </summary>
        string queryUpdate()
        {
            string table = "Compania";
            string query = String.Format("UPDATE {0} SET " +
                "nombre=@nombre, direccion=@direccion, logo=@logo, uri=@uri, banco=@banco, cuenta=@cuenta WHERE rfc = @rfc", table);
            return query;
        }
        string queryDelete()
        {
            string table = "Compania";
            string query = String.Format("DELETE FROM {0} WHERE rfc = @rfc", table);
            return query;
        }

        /// <summary>
        /// Selects every column; readEmpresa picks out the seven it needs by name.
        /// </summary>
        string queryGetEmpresas()
        {
            string table = "Compania";
            string query = String.Format("SELECT*FROM {0}", table);
            return query;
        }
    }
}
