/*
 * Maps the dbo table row that holds the whole credential catalogue as JSON in Data, stamped on
 * each save.
 */
using ServiceStack.DataAnnotations;
using System;

namespace galnevex.Services.CredentialManager
{
    [Schema("dbo")]
    public class CredentialManagerStore
    {
        [AutoIncrement]
        [PrimaryKey]
        public int Id { get; set; }
        public string Data { get; set; }
        public DateTime ModifiedOn { get; set; }
    }
}
