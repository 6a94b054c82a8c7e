/*
 * Keeps the credential catalogue in memory and stores it as one JSON document in the first row of
 * the CredentialManagerStore table. Configure must run first to set the connection string and any
 * default entries. Load reads the row and adds defaults whose ids are missing. It saves when
 * entries were added or no row existed, then swaps in new id-keyed dictionaries under the lock.
 * GetLogin, GetApiKey and SaveData run Load first when nothing is loaded yet, and SaveData writes
 * the current dictionaries back.
 */
using Newtonsoft.Json;
using ServiceStack.OrmLite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace galnevex.Services.CredentialManager
{
    public static class Service
    {
        private static string _connectionString;
        private static List<Login> _defaultLogins;
        private static List<ApiKey> _defaultApiKeys;
        private static Dictionary<int, Login> _logins = new Dictionary<int, Login>();
        private static Dictionary<int, ApiKey> _apiKeys = new Dictionary<int, ApiKey>();
        private static readonly object _lock = new object();
        private static bool _dbInitialized;

        public static bool IsLoaded { get; private set; }

        /// <summary>
        /// Configura o serviço antes do primeiro uso: a ligação à BD (a tabela CredentialManagerStore
        /// é criada se não existir) e, opcionalmente, o catálogo por omissão (JSON no formato
        /// { "Logins": [...], "ApiKeys": [...] }) que é aplicado no Load caso faltem entradas.
        /// </summary>
        public static void Configure(string connectionString, string defaultDataJson = null)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
                throw new ArgumentException("connectionString não pode ser vazia.", nameof(connectionString));

            // The default JSON is parsed before the lock is taken, so malformed JSON throws and
            // leaves the previous configuration in place.
            var dados = string.IsNullOrWhiteSpace(defaultDataJson)
                ? null
                : JsonConvert.DeserializeObject<CredentialStoreData>(defaultDataJson);

            lock (_lock)
            {
                _connectionString = connectionString;
                _defaultLogins = dados?.Logins;
                _defaultApiKeys = dados?.ApiKeys;
                // Configure does not touch the loaded dictionaries or IsLoaded, so Load must be
                // called again for a new database to take effect.
                _dbInitialized = false;
            }
        }

        private static OrmLiteConnectionFactory GetConnectionFactory()
        {
            if (string.IsNullOrWhiteSpace(_connectionString))
                throw new InvalidOperationException(
                    "galnevex.Services.CredentialManager.Service.Configure(connectionString) tem de ser chamado antes de usar o serviço.");

            return new OrmLiteConnectionFactory(_connectionString, SqlServerDialect.Provider);
        }

        private static void CheckDb(IDbConnection db)
        {
            // Once true, later connections skip the create-table call until Configure resets the
            // flag.
            if (_dbInitialized) return;
            db.CreateTableIfNotExists<CredentialManagerStore>();
            _dbInitialized = true;
        }

        public static void Load()
        {
            using (var db = GetConnectionFactory().OpenDbConnection())
            {
                CheckDb(db);
                // Only the first row is read, and SaveData updates that same row, so this code
                // keeps the catalogue in one document.
                var stored = db.Select<CredentialManagerStore>().FirstOrDefault();
                var data = stored != null ? JsonConvert.DeserializeObject<CredentialStoreData>(stored.Data) : null;

                // A missing row, a JSON null or missing lists all become empty lists, so
                // MergeDefaults can add to them.
                data = data ?? new CredentialStoreData();
                data.Logins = data.Logins ?? new List<Login>();
                data.ApiKeys = data.ApiKeys ?? new List<ApiKey>();

                // As entradas do catálogo por omissão que faltem (ID novo no código ou tabela ainda
                // vazia) são acrescentadas e gravadas.
                var alterado = MergeDefaults(data);

                // Example: an empty table with three defaults gives stored null and alterado true,
                // so one row is inserted before the dictionaries are built.
                if (stored == null || alterado)
                    SaveData(db, data);

                LoadData(data);
            }
        }

        private static bool MergeDefaults(CredentialStoreData data)
        {
            var alterado = false;

            // Entries match by Id only, so a stored entry that shares a default's id keeps its
            // stored values; defaults never overwrite edits.
            var idsLogins = new HashSet<int>(data.Logins.Select(l => l.Id));
            foreach (var l in _defaultLogins ?? Enumerable.Empty<Login>())
                if (!idsLogins.Contains(l.Id)) { data.Logins.Add(l); alterado = true; }

            var idsApiKeys = new HashSet<int>(data.ApiKeys.Select(a => a.Id));
            foreach (var a in _defaultApiKeys ?? Enumerable.Empty<ApiKey>())
                if (!idsApiKeys.Contains(a.Id)) { data.ApiKeys.Add(a); alterado = true; }

            return alterado;
        }

        private static void LoadData(CredentialStoreData data)
        {
            lock (_lock)
            {
                // ToDictionary throws on a repeated Id, so ids must be unique in the stored JSON;
                // readers get whole new dictionaries rather than edited ones.
                _logins = data?.Logins?.ToDictionary(l => l.Id) ?? new Dictionary<int, Login>();
                _apiKeys = data?.ApiKeys?.ToDictionary(a => a.Id) ?? new Dictionary<int, ApiKey>();
                IsLoaded = true;
            }
        }

        public static void SaveData()
        {
            lock (_lock) if (!IsLoaded) Load();
            CredentialStoreData data;
            lock (_lock)
                data = new CredentialStoreData
                {
                    Logins = _logins.Values.ToList(),
                    ApiKeys = _apiKeys.Values.ToList()
                };

            using (var db = GetConnectionFactory().OpenDbConnection())
            {
                CheckDb(db);
                SaveData(db, data);
            }
        }

        private static void SaveData(IDbConnection db, CredentialStoreData data)
        {
            var dataString = JsonConvert.SerializeObject(data);
            var stored = db.Select<CredentialManagerStore>().FirstOrDefault();
            // Insert runs only when no row exists yet; otherwise the first row is overwritten and
            // ModifiedOn is set to local time.
            if (stored == null)
                db.Insert(new CredentialManagerStore { Data = dataString, ModifiedOn = DateTime.Now });
            else
            {
                stored.Data = dataString;
                stored.ModifiedOn = DateTime.Now;
                db.Update(stored);
            }
        }

        public static Login GetLogin(int id)
        {
            // After the first Load, IsLoaded stays true and later calls read only memory; an
            // unknown id returns null rather than throwing.
            lock (_lock) if (!IsLoaded) Load();
            lock (_lock)
                return _logins.TryGetValue(id, out var l) ? l : null;
        }

        public static ApiKey GetApiKey(int id)
        {
            lock (_lock) if (!IsLoaded) Load();
            lock (_lock)
                return _apiKeys.TryGetValue(id, out var a) ? a : null;
        }
    }

    /// <summary>
    /// This is the shape of the JSON document, both in the table and in the default catalogue
    /// passed to Configure.
    /// </summary>
    public class CredentialStoreData
    {
        public List<Login> Logins { get; set; }
        public List<ApiKey> ApiKeys { get; set; }
    }
}
