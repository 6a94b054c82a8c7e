/*
 * Names each stored login with a fixed numeric id and a description, as a closed set of static
 * instances. Callers pass Id to Service.GetLogin. Only the number is matched against the stored
 * catalogue, and the description is never saved.
 */
namespace galnevex.Services.CredentialManager
{
    // Identificadores dos logins no CredentialManagerStore.
    public sealed class LoginKeys
    {
        public static readonly LoginKeys SMTP = new LoginKeys(1, "Envio de emails (SMTP)");
        public static readonly LoginKeys FTP_BACKUP = new LoginKeys(2, "FTP de backups");

        // --- TML (códigos 3-4) ---
        public static readonly LoginKeys TML_PROD_SERVICEACCOUNT = new LoginKeys(3, "TML Navegante - conta de servico (producao)");
        /// <summary>
        /// Ids 1 to 8 run without gaps. The production and staging accounts, 3 and 4, are separate
        /// entries chosen by which field the caller passes.
        /// </summary>
        public static readonly LoginKeys TML_DEV_SERVICEACCOUNT = new LoginKeys(4, "TML Navegante - conta de servico (staging)");
        public static readonly LoginKeys PESSOAL_ZIP_EXPORT = new LoginKeys(5, "Password do ZIP de exportacao/importacao de pessoal (TransferenciaDePessoal)");
        public static readonly LoginKeys MISI_ZIP_IMPORT = new LoginKeys(6, "Password do ZIP de ficheiros MISI (RecuperarNivelEAnoPeloFicheiroMISI)");
        public static readonly LoginKeys NANCY_DIAGNOSTICS = new LoginKeys(7, "Password do painel de diagnostico Nancy (/_Nancy)");
        public static readonly LoginKeys RCA_ALUNOS = new LoginKeys(8, "RCA (IGEFE) e AGSE dos Alunos - credenciais dos webservices (EnvioHttp), as mesmas em producao e testes");

        // --- InovarContab (códigos 200-203) ---
        public static readonly LoginKeys CONTAB_PORTALBASE_BASICAUTH = new LoginKeys(200, "PortalBaseService - Basic Auth (Enviar/Atualizar) contra http://localhost:1508");
        /// <summary>
        /// This 200 range is separate from API-key ids 200-207; Service keeps logins in their own
        /// dictionary, so equal numbers do not collide.
        /// </summary>
        public static readonly LoginKeys CONTAB_CIBE_BASICAUTH = new LoginKeys(201, "ImpressoesService.ImprimimeF4MapaBensInventariados - Basic Auth contra EndPointCIBE (URL vem da configuracao da BD)");
        /// <summary>
        /// Production and test IGEFE credentials serve the same library but are looked up by
        /// different ids, 202 and 203.
        /// </summary>
        public static readonly LoginKeys CONTAB_IGEFE_PROD = new LoginKeys(202, "IgefeLib CredentialManager - credenciais IGEFE producao, partilhadas por Contabilidade/Alunos/Pessoal");
        public static readonly LoginKeys CONTAB_IGEFE_TEST = new LoginKeys(203, "IgefeLib CredentialManager - credenciais IGEFE testes, partilhadas por Contabilidade/Alunos/Pessoal");

        public int Id { get; }
        public string Descricao { get; }
        private LoginKeys(int id, string descricao)
        {
            Id = id;
            Descricao = descricao;
        }
    }
}
