/*
 * Holds one API credential as a numeric id, a key and a secret.
 */
namespace galnevex.Services.CredentialManager
{
    public class ApiKey
    {
        public int Id { get; set; }

        public string Key { get; set; }

        public string Secret { get; set; }
    }
}
