/*
 * Holds one stored login as a numeric id, username, password and service URL.
 */
namespace galnevex.Services.CredentialManager
{
    public class Login
    {
        public int Id { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }
    }
}
