/*
 * Declares generic stored-procedure data access. The load methods map result rows to T and take
 * their parameters from an object of type U. SaveData and LoadDataiGuruLocal take only a
 * parameters object. Each method names a connection string key and has a default per method.
 */
namespace WellaNo.DataAccess
{
    public interface ISqlDataAccess
    {
        Task<IEnumerable<T>> LoadDataSql<T, U>(string storedProcedure,
                                         U parameters,
                                         string connectionId = "ixmeTroConnectionString");
        Task<IEnumerable<T>> LoadData<T, U>(string storedProcedure,
                                         U parameters,
                                         string connectionId = "ixmeTroConnectionString");

        Task SaveData<T>(string storedProcedure,
                         T parameters,
                         string connectionId = "ixmeTroConnectionString");

         /// <summary>
         /// The iGuru methods default to a second connection string key.
         /// </summary>
         Task<IEnumerable<T>> LoadDataiGuru<T, U>(string storedProcedure,
                                         U parameters,
                                         string connectionId = "ixmeTroMarkettingConnectionString");

         /// <summary>
         /// This returns only a Task, so no rows come back to the caller.
         /// </summary>
         Task LoadDataiGuruLocal<T>(string storedProcedure,
                         T parameters,
                          string connectionId = "ixmeTroMarkettingConnectionString");
    }
}
