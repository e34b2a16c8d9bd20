/*
 * Checks user credentials against the usuarios table. The password is salted, hashed with SHA-256
 * and Base64-encoded, and a count query then asks whether a row has that user name and encoded
 * password. The connection defaults to one from FactorySqlConnection when none is passed in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Model.Abstract;
using Model.Helpers;
using Model.Entities;
using System.Security.Cryptography;

namespace Model.Concrete
{
    public class SqlUsuarioRepository: IUsuarioRepository
    {
        private ISqlConnectionDB sqlConnection;
        private FactorySqlConnection factoryConnection;

        public SqlUsuarioRepository(ISqlConnectionDB sqlConnection = null)
        {
            this.factoryConnection = new FactorySqlConnection();
            if (sqlConnection == null)
            {
                sqlConnection = factoryConnection.getConnection();
            }
            this.sqlConnection = sqlConnection;
        }

        /// <summary>
        /// Stays false unless the query callback runs and sees a count above zero. A match requires
        /// the stored password to have been encoded exactly as getPassword does.
        /// </summary>
        public bool isValid(Usuario usuario)
        {
            string sql = queryIsValid();
            bool isValid = false;

            List<IDataParameter> parameters = new List<IDataParameter>();
            String passwordEncode = getPassword(usuario.Password);
            parameters.Add(factoryConnection.getParameter("@username", usuario.UserName));
            parameters.Add(factoryConnection.getParameter("@password", passwordEncode));

            sqlConnection.query(sql, dataReader => {
                int count = dataReader.parseToInt("COUNT");
                isValid = count > 0;
            }, parameters);

            return isValid;
        }
        string queryIsValid()
        {
            string table = "usuarios";
            string query = String.Format("SELECT COUNT(*) AS COUNT FROM {0} WHERE nombre=@username AND password=@password", table);
            return query;
        }

        /// <summary>
        /// Appends a fixed salt to the UTF-8 password bytes, hashes the result and returns the
        /// Base64 text of the 32-byte digest, which is always 44 characters; a null password throws
        /// in GetBytes.
        /// </summary>
        private String getPassword(String password)
        {
            String volver = Convert.ToBase64String(
                ComputeHash(Encoding.UTF8.GetBytes(password), Encoding.UTF8.GetBytes("SALT_PLACEHOLDER"))
            );
            return volver;
        }

        /// <summary>
        /// Lays out data first and then salt in one buffer; for 5 data bytes and 3 salt bytes, it
        /// builds an 8-byte array with the salt starting at index 5, then hashes the buffer.
        /// </summary>
        private byte[] ComputeHash(byte[] data, byte[] salt)
        {
            SHA256Managed hasher = new SHA256Managed();
            byte[] dataWithSalt = new byte[data.Length + salt.Length];
            Array.Copy(data, dataWithSalt, data.Length);
            Array.Copy(salt, 0, dataWithSalt, data.Length, salt.Length);
            return hasher.ComputeHash(dataWithSalt);
        }
    }
}
