/*
 * Tests drive the static Service through Configure, Load, GetLogin, GetApiKey and SaveData against
 * a fresh temporary SQLite file. Each test checks the results through Service itself and also by
 * reading or seeding the CredentialManagerStore table over its own SqliteConnection. Tests that
 * seed a row call StoreRow before Configure and Load, since StoreRow creates the table itself.
 * Dispose then removes the file after each test.
 */
using galnevex.Services.CredentialManager;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Xunit;

// Service is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace galnevex.Services.CredentialManager.Tests
{
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// One login with Id 1 and one API key with Id 10, so after a load from these defaults
        /// alone, Assert.Single on each stored list expects exactly those entries.
        /// </summary>
        private const string Defaults = @"{
            ""Logins"": [ { ""Id"": 1, ""Username"": ""mailer"", ""Password"": ""default"", ""Url"": ""smtp://mail"" } ],
            ""ApiKeys"": [ { ""Id"": 10, ""Key"": ""pk"", ""Secret"": ""sk"" } ] }";

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own database file
        /// name.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

        private string ConnectionString => "Data Source=" + _file;

        public void Dispose()
        {
            // Pooled connections can keep the file open, and File.Delete may then fail, so the
            // pools are cleared first.
            SqliteConnection.ClearAllPools();
            File.Delete(_file);
        }

        // The rows of the table as SQLite holds them: Id, Data and ModifiedOn.
        private List<(long Id, string Data, DateTime ModifiedOn)> Rows()
        {
            var rows = new List<(long, string, DateTime)>();
            using var db = new SqliteConnection(ConnectionString);
            db.Open();
            using var cmd = db.CreateCommand();
            cmd.CommandText = "SELECT Id, Data, ModifiedOn FROM CredentialManagerStore";
            using var reader = cmd.ExecuteReader();
            while (reader.Read())
                rows.Add((reader.GetInt64(0), reader.GetString(1),
                    DateTime.Parse(reader.GetString(2), CultureInfo.InvariantCulture)));
            return rows;
        }

        private void StoreRow(string data)
        {
            using var db = new SqliteConnection(ConnectionString);
            db.Open();
            using var cmd = db.CreateCommand();
            // Id is left out of the insert, so SQLite's INTEGER PRIMARY KEY assigns it. This fails
            // if the table already exists, which is why it must run before Service touches the
            // file.
            cmd.CommandText = "CREATE TABLE CredentialManagerStore (Id INTEGER PRIMARY KEY, Data TEXT, ModifiedOn TEXT);" +
                              "INSERT INTO CredentialManagerStore (Data, ModifiedOn) VALUES ($data, $on)";
            cmd.Parameters.AddWithValue("$data", data);
            cmd.Parameters.AddWithValue("$on", DateTime.Now);
            cmd.ExecuteNonQuery();
        }

        [Fact]
        public void Configure_EmptyConnectionString_Throws()
        {
            // A connection string of whitespace alone counts as empty.
            Assert.Throws<ArgumentException>(() => Service.Configure(" "));
        }

        [Fact]
        public void Configure_MalformedDefaults_ThrowsAndKeepsEarlierConfiguration()
        {
            Service.Configure(ConnectionString, Defaults);
            var other = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

            // The truncated JSON makes Configure throw. Load must then still use the first file
            // and defaults: the default password, one row there, and no second file created.
            Assert.ThrowsAny<JsonException>(() => Service.Configure("Data Source=" + other, "{ \"Logins\": ["));
            Service.Load();

            Assert.Equal("default", Service.GetLogin(LoginKeys.SMTP.Id).Password);
            Assert.Single(Rows());
            Assert.False(File.Exists(other));
        }

        [Fact]
        public void Load_EmptyTableWithDefaults_InsertsOneRowHoldingThem()
        {
            Service.Configure(ConnectionString, Defaults);
            Service.Load();

            var row = Assert.Single(Rows());
            var stored = JsonConvert.DeserializeObject<CredentialStoreData>(row.Data);
            Assert.Equal("default", Assert.Single(stored.Logins).Password);
            Assert.Equal("sk", Assert.Single(stored.ApiKeys).Secret);
        }

        [Fact]
        public void Load_StoredEntryKeepsItsValues_AndADefaultWithANewIdIsAddedAndSaved()
        {
            // The stored login shares Id 1 with the default, so its "stored" password must win.
            // The default API key's Id 10 is absent, so that key is added and saved into the same
            // single row.
            StoreRow(@"{ ""Logins"": [ { ""Id"": 1, ""Password"": ""stored"" } ], ""ApiKeys"": [] }");
            Service.Configure(ConnectionString, Defaults);
            Service.Load();

            Assert.Equal("stored", Service.GetLogin(LoginKeys.SMTP.Id).Password);
            var stored = JsonConvert.DeserializeObject<CredentialStoreData>(Assert.Single(Rows()).Data);
            Assert.Equal("stored", Assert.Single(stored.Logins).Password);
            Assert.Equal("pk", Assert.Single(stored.ApiKeys).Key);
        }

        [Fact]
        public void Load_RepeatedIdInStoredJson_Throws()
        {
            // Two logins with the same Id 1 make Load throw; no defaults are given, so only stored
            // data is involved.
            StoreRow(@"{ ""Logins"": [ { ""Id"": 1 }, { ""Id"": 1 } ] }");
            Service.Configure(ConnectionString);

            Assert.Throws<ArgumentException>(() => Service.Load());
        }

        [Fact]
        public void GetLogin_FindsByLoginKeysId_AndUnknownIdGivesNull()
        {
            Service.Configure(ConnectionString, Defaults);
            Service.Load();

            Assert.Equal("mailer", Service.GetLogin(LoginKeys.SMTP.Id).Username);
            // The test expects null for a key whose id the defaults lack.
            Assert.Null(Service.GetLogin(LoginKeys.FTP_BACKUP.Id));
        }

        [Fact]
        public void GetApiKey_FindsByApiKeyKeysId_AndUnknownIdGivesNull()
        {
            Service.Configure(ConnectionString, Defaults);
            Service.Load();

            Assert.Equal("pk", Service.GetApiKey(ApiKeyKeys.STRIPE.Id).Key);
            Assert.Null(Service.GetApiKey(ApiKeyKeys.SENDGRID.Id));
        }

        [Fact]
        public void SaveData_EditThroughReturnedObject_SurvivesConfigureAndLoad_InTheSameRow()
        {
            Service.Configure(ConnectionString, Defaults);
            Service.Load();
            var before = Assert.Single(Rows());

            // GetLogin returns the object Service keeps, so setting Password on it is what
            // SaveData writes.
            Service.GetLogin(LoginKeys.SMTP.Id).Password = "edited";
            Service.SaveData();
            Service.Configure(ConnectionString, Defaults);
            Service.Load();

            Assert.Equal("edited", Service.GetLogin(LoginKeys.SMTP.Id).Password);
            var after = Assert.Single(Rows());
            // The unchanged Id shows the save updated the existing row rather than inserting a new
            // one.
            Assert.Equal(before.Id, after.Id);
            Assert.Contains("edited", after.Data);
            Assert.True(after.ModifiedOn > before.ModifiedOn);
        }

        [Fact]
        public void SaveData_BeforeAnyLoad_KeepsTheStoredEntries()
        {
            StoreRow(@"{ ""Logins"": [ { ""Id"": 1, ""Password"": ""stored"" } ], ""ApiKeys"": [] }");
            // As in a new process, where nothing has been loaded yet.
            typeof(Service).GetProperty(nameof(Service.IsLoaded)).SetValue(null, false);
            Service.Configure(ConnectionString);
            Service.SaveData();

            // SaveData with nothing loaded must leave the stored login in place rather than write
            // an empty store over it.
            Assert.Contains("stored", Assert.Single(Rows()).Data);
        }
    }
}
