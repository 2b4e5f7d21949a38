/*
 * Runs stored procedures with Dapper, opening a fresh SqlConnection for each call from a named
 * connection string in IConfiguration. Reads through LoadData log failures to a text file and
 * return null, while SaveData and the two iGuru methods let exceptions reach the caller. A
 * separate path keeps a lazily created connection, a SqlDependency listener and a change event:
 * the parameterless constructor starts that listener on ConnectionString and Dispose stops it. The
 * two constructors set up different state, and only the IConfiguration one fills _config, which
 * every query method reads.
 */
using Dapper;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace WellaNo.DataAccess
{
    public class SqlDataAccess:ISqlDataAccess,IDisposable
    {

        /// <summary>
        /// Private backing delegate for NewMessage; the explicit add and remove accessors just
        /// forward to it.
        /// </summary>
        private event EventHandler<SqlNotificationEventArgs> _newMessage;
        public event EventHandler<SqlNotificationEventArgs> NewMessage
        {
            add { _newMessage += value; }
            remove { _newMessage -= value; }
        }
        /// <summary>
        /// The null-conditional invoke does nothing when no handler is attached.
        /// </summary>
        public virtual void OnNewMessage(SqlNotificationEventArgs notification)
        {
            _newMessage?.Invoke(this, notification);
        }

        SqlConnection connection;
        public SqlCommand CurrentCommand { get; set; }
        public SqlConnection CurrentConnection
        {
            get
            {
                // Created on first access from ConnectionString rather than from configuration,
                // then reused; it is never opened or disposed in this class.
                connection = connection ?? new SqlConnection(ConnectionString);
                return connection;
            }
        }
        public string ConnectionString => "Data Source=203.0.113.10;Initial Catalog=ixmeTroSales;User Id=<db-user>;password=<db-password>";




        public SqlDataAccess()
        {
            // SqlDependency needs its listener started for a connection string before dependencies
            // on that database can receive notifications; Dispose stops this same listener.
            SqlDependency.Start(ConnectionString);
        }
        /// <summary>
        /// Builds a SqlDependency on CurrentCommand and subscribes dependency_OnChange, then
        /// queries on a separate connection from configuration. On error it logs and returns null,
        /// as LoadData does.
        /// </summary>
        public async Task<IEnumerable<T>> LoadDataSql<T, U>(string storedProcedure, U parameters, string connectionId = "ixmeTroConnectionString")
        {
            var dependency = new SqlDependency(CurrentCommand);
            dependency.OnChange += new OnChangeEventHandler(dependency_OnChange);

            using IDbConnection connection = new SqlConnection(_config.GetConnectionString(connectionId));
            try
            {
                return await connection.QueryAsync<T>(storedProcedure, parameters, commandType: CommandType.StoredProcedure);
            }
            catch (Exception ex)
            {
                try
                {
                    File.AppendAllText(@"C:\AAAMTAPI\Log\log.txt", DateTime.Now.ToString() + ":- Func: LoadDataSql SQLDataAccess " + parameters + ex.Message + Environment.NewLine);
                }
                catch (IOException)
                {
                }
                return null;
            }

        }
        /// <summary>
        /// The empty body means change notifications arrive but trigger nothing.
        /// </summary>
        private void dependency_OnChange(object sender, SqlNotificationEventArgs e)
        {
        }





        /// <summary>
        /// Set only by the IConfiguration constructor; GetConnectionString reads the
        /// ConnectionStrings entry named by connectionId.
        /// </summary>
        private readonly IConfiguration _config;
        public SqlDataAccess(IConfiguration config)
        {
            _config = config;
        }

        /// <summary>
        /// Each call creates and disposes its own connection; Dapper opens it for the query and
        /// maps result columns to T's properties by name.
        /// </summary>
        public async Task<IEnumerable<T>> LoadData<T, U>(string storedProcedure, U parameters, string connectionId = "ixmeTroConnectionString")
        {
            try
            {
                using IDbConnection connection = new SqlConnection(_config.GetConnectionString(connectionId));
                return await connection.QueryAsync<T>(storedProcedure, parameters, commandType: CommandType.StoredProcedure);
            }
            catch (Exception ex)
            {
                // The log line holds the time, the function name, the parameters' ToString and the
                // exception message, ending with a newline. An anonymous object prints as its
                // property names and values, for example { InvoiceNo = 42 }.
                var builder = new StringBuilder();
                builder.Append(DateTime.Now.ToString() + ":- ");
                builder.Append("Func: LoadData SQLDataAccess ");
                builder.Append(parameters);
                builder.AppendLine(ex.Message);
                try
                {
                    System.IO.File.AppendAllText(@"C:\AAAMTAPI\Log\log.txt", builder.ToString());
                }
                catch (IOException)
                {
                    // The log is held or its folder is missing; the caller still gets null.
                }
                builder.Clear();

                // Callers get null, not an empty sequence, so any code that enumerates the result
                // must check first.
                return null;
            }

        }

        /// <summary>
        /// Has no try/catch: a failing procedure faults the returned task and nothing is logged.
        /// </summary>
        public async Task SaveData<T>(string storedProcedure, T parameters, string connectionId = "ixmeTroConnectionString")
        {
            using IDbConnection connection = new SqlConnection(_config.GetConnectionString(connectionId));
            await connection.ExecuteAsync(storedProcedure, parameters, commandType: CommandType.StoredProcedure);
        }

        /// <summary>
        /// Works like LoadData but defaults to ixmeTroMarkettingConnectionString and neither
        /// catches nor logs errors.
        /// </summary>
        public async Task<IEnumerable<T>> LoadDataiGuru<T, U>(string storedProcedure, U parameters, string connectionId = "ixmeTroMarkettingConnectionString")
        {
            using IDbConnection connection = new SqlConnection(_config.GetConnectionString(connectionId));
            return await connection.QueryAsync<T>(storedProcedure, parameters, commandType: CommandType.StoredProcedure);
        }
        /// <summary>
        /// Runs ExecuteAsync, so it returns no rows, only completion, on the same default
        /// connection as LoadDataiGuru.
        /// </summary>
        public async Task LoadDataiGuruLocal<T>(string storedProcedure, T parameters, string connectionId = "ixmeTroMarkettingConnectionString")
        {
            using IDbConnection connection = new SqlConnection(_config.GetConnectionString(connectionId));
            await connection.ExecuteAsync(storedProcedure, parameters, commandType: CommandType.StoredProcedure);
        }

        /// <summary>
        /// Uses the same ConnectionString as the parameterless constructor, so this stop matches
        /// the listener started there.
        /// </summary>
        public void Dispose()
        {

            SqlDependency.Stop(ConnectionString);
        }
    }
}
