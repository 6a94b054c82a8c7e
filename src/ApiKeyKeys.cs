/*
 * Gives each API credential a fixed numeric id and a readable description, as a closed set of
 * static instances. Callers pass an instance's Id to Service.GetApiKey, which looks it up in the
 * dictionary built from the stored JSON. The description stays in code and is never saved. Ids are
 * grouped in ranges by the application that uses them. Each id must stay unique here and must
 * match the Id of its entry in the stored or default catalogue.
 */
namespace galnevex.Services.CredentialManager
{
    // Identificadores das API keys no CredentialManagerStore.
    public sealed class ApiKeyKeys
    {
        /// <summary>
        /// The stored JSON is keyed by these numbers, so renumbering a field orphans its saved
        /// entry. GetApiKey then returns null for the new number unless the default catalogue
        /// supplies it on the next Load.
        /// </summary>
        public static readonly ApiKeyKeys STRIPE = new ApiKeyKeys(10, "Stripe - pagamentos");
        public static readonly ApiKeyKeys SENDGRID = new ApiKeyKeys(11, "SendGrid - emails transacionais");
        public static readonly ApiKeyKeys AUTH_SINGLESESSION_JWE = new ApiKeyKeys(12, "Chave JWE do token de sessao unica (SSO entre apps)");

        public static readonly ApiKeyKeys AUTH_INOVARALUNOS_API = new ApiKeyKeys(13, "API key do gate InovarAlunosIdentityManager");

        // --- TML (14-15) ---
        public static readonly ApiKeyKeys TML_PROD_OAUTH = new ApiKeyKeys(14, "TML Navegante - OAuth client id/secret (producao)");
        /// <summary>
        /// Production and staging get separate ids, 14 and 15, so the caller picks the environment
        /// by the field it passes, not through anything in the store.
        /// </summary>
        public static readonly ApiKeyKeys TML_DEV_OAUTH = new ApiKeyKeys(15, "TML Navegante - OAuth client id/secret (staging)");

        // --- MyBrivoza (16) ---
        public static readonly ApiKeyKeys MYBRIVOZA_AES = new ApiKeyKeys(16, "MyBrivoza - chave AES de cifra dos payloads");

        // --- CentralMatriculas (17) ---
        public static readonly ApiKeyKeys CENTRALMATRICULAS_API = new ApiKeyKeys(17, "CentralMatriculas - API key");

        // --- StudentSender (18-19) ---
        public static readonly ApiKeyKeys STUDENTSENDER_PARTNER_API = new ApiKeyKeys(18, "StudentSender - API key enviada a escolas parceiras (SendStudent)");
        /// <summary>
        /// Ids 18 and 19 serve the same application but are separate entries, so each can hold a
        /// different Key and be rotated alone.
        /// </summary>
        public static readonly ApiKeyKeys STUDENTSENDER_APOIO_API = new ApiKeyKeys(19, "StudentSender - API key para helpdesk.example (GetURLs)");

        // --- BrivozaModuleOffice365 (20) ---
        public static readonly ApiKeyKeys BRIVOZA_OFFICE365_API = new ApiKeyKeys(20, "BrivozaModuleOffice365 - API key de entrada");

        // --- EnsinoBasico WebAPI (21) ---
        public static readonly ApiKeyKeys ENSINOBASICO_SALTYKEY = new ApiKeyKeys(21, "EnsinoBasico WebAPI - chave HMAC do SaltyKey");

        /// <summary>
        /// 22 and 23 have no group header but continue the 10-34 run; only the number matters, not
        /// where a field sits in the file.
        /// </summary>
        public static readonly ApiKeyKeys GERE_API = new ApiKeyKeys(22, "GERE_Module - API key de entrada");
        public static readonly ApiKeyKeys UNICARDKIDS_API = new ApiKeyKeys(23, "Unicard Kids - API key de entrada");

        // --- RepositorioAvaliacoes ---
        public static readonly ApiKeyKeys REPOSITORIOAVALIACOES_API = new ApiKeyKeys(24, "RepositorioAvaliacoes - API key de config (ConfigApiKey)");

        /// <summary>
        /// The client keys 25 and 26 are distinct entries, while 27 and 28 below are shared by both
        /// modules, so rotating 27 or 28 affects both at once.
        /// </summary>
        public static readonly ApiKeyKeys ENSINOBASICO_CLIENT_API = new ApiKeyKeys(25, "ValidateApiKeyClient (ENSINO_BASICO) - API key de cliente Basic-Auth");
        public static readonly ApiKeyKeys PESSOAL_CLIENT_API = new ApiKeyKeys(26, "ValidateApiKeyClient (PESSOAL) - API key de cliente Basic-Auth");
        public static readonly ApiKeyKeys PORTALIGEFE_API = new ApiKeyKeys(27, "PortalIgefeHelper - API key (_apiKey), partilhada ENSINO_BASICO/PESSOAL");
        public static readonly ApiKeyKeys PORTALIGEFE_AES = new ApiKeyKeys(28, "PortalIgefeHelper - chave AES (_key), partilhada ENSINO_BASICO/PESSOAL");

        /// <summary>
        /// This field is named in a different style from the rest; only the number 29 ties it to
        /// stored data, so renaming it affects code that references it, not the stored entry.
        /// </summary>
        public static readonly ApiKeyKeys MiddlewareAIApiKey = new ApiKeyKeys(29, "Preenchimento de token AI middleware via endpoint");
        public static readonly ApiKeyKeys POST_TOKEN_CHATAI = new ApiKeyKeys(30, "Post que envia o token do cliente para o chat");

        public static readonly ApiKeyKeys ASKTOAI_API = new ApiKeyKeys(31, "AskToAIService (GLOBAL_) - Bearer token para https://analytics.example/api/summarize");

        public static readonly ApiKeyKeys BLAZORHORARIO_API = new ApiKeyKeys(32, "BlazorHorarioControl (galnevex.Blazor.Gizmox) - API key enviada ao endpoint /api/notifiers/horario/");

        // --- galnevex.API ---
        public static readonly ApiKeyKeys LUSOINFO_API = new ApiKeyKeys(33, "LusoInfoAuthenticationAttribute (galnevex.API) - API key de entrada da integração LusoInfo");
        /// <summary>
        /// The 10-34 run ends here with every number used; the next group starts at 101, leaving
        /// 35-100 free for new entries.
        /// </summary>
        public static readonly ApiKeyKeys INOVARCLIENTES_API = new ApiKeyKeys(34, "InovarClientesController (galnevex.API) - API key GetDadosCard4B");

        // --- InovarPAA ---
        public static readonly ApiKeyKeys PAA_REPORTS_API = new ApiKeyKeys(101, "InovarPAA AwesomeBootstrapper - API key dos Relatorios");
        public static readonly ApiKeyKeys PAA_DASHBOARD_API = new ApiKeyKeys(102, "InovarPAA AwesomeBootstrapper - API key do Dashboard");
        public static readonly ApiKeyKeys PAA_DIRETOR_API = new ApiKeyKeys(103, "InovarPAA AwesomeBootstrapper - API key do modulo Diretor");
        /// <summary>
        /// This entry uses both ApiKey fields, Key and Secret, as its description says; nothing in
        /// Service joins them with a date, so any such combining is left to the caller.
        /// </summary>
        public static readonly ApiKeyKeys PAA_PORTAL_API = new ApiKeyKeys(104, "InovarPAA AwesomeBootstrapper - API key do Portal (Key+Secret, concatenados com a data do sistema)");
        public static readonly ApiKeyKeys PAA_VERSIONLOG_API = new ApiKeyKeys(105, "InovarPAA NewLogin.PublishVersion - API key enviada a updates.example/clientesv2/api/versionlog");

        // --- InovarContab ---
        public static readonly ApiKeyKeys CONTAB_GENERIC_API = new ApiKeyKeys(200, "InovarContab AuthenticationBootstrapper - API key generica (PublicUserMannagment)");
        public static readonly ApiKeyKeys CONTAB_REQFUNDOS_API = new ApiKeyKeys(201, "InovarContab ReqFundosInfoModule - API key do endpoint api/reqfundos/inforf");
        /// <summary>
        /// 202 is a signing key, not an API key, but it is stored the same way, because Service
        /// treats Key and Secret as plain strings.
        /// </summary>
        public static readonly ApiKeyKeys CONTAB_JWT_KEY = new ApiKeyKeys(202, "InovarContab AuthenticationBootstrapper.JWTCheck - chave de assinatura JWT (login por QRCode)");
        public static readonly ApiKeyKeys CONTAB_PORTALMUNICIPIOS_API = new ApiKeyKeys(203, "MapaMunicipiosService.GetCentroCustos - API key para municipal-portal.example");
        public static readonly ApiKeyKeys CONTAB_DASHBOARD_ALUNOS_API = new ApiKeyKeys(204, "RelatorioCGservice.GetDadosDashboardAlunos - API key do dashboard populacaoEscolarUO");
        public static readonly ApiKeyKeys CONTAB_CIBE_API = new ApiKeyKeys(205, "Integracao CIBE (inventario) - API key enviada como header apikey, varios call sites");
        public static readonly ApiKeyKeys CONTAB_PORTALBASE_API = new ApiKeyKeys(206, "PortalBaseService - API key enviada nos payloads (Enviar/Atualizar/CreateXML)");
        /// <summary>
        /// InovarContab uses 200-207. LoginKeys also uses 200-203, which causes no clash because
        /// logins and API keys sit in separate JSON lists and separate dictionaries.
        /// </summary>
        public static readonly ApiKeyKeys CONTAB_DOCPARSER_API = new ApiKeyKeys(207, "DadosFaturaPDFservice - Azure Cognitive Services subscription key (Ocp-Apim-Subscription-Key)");

        // --- InovarPessoal ---
        public static readonly ApiKeyKeys PESSOAL_SIOE_PUBLIC_API = new ApiKeyKeys(300, "SIOEApiService - auth_key da API publica do SIOE (codigo SIOE da sede/unidade local)");
        public static readonly ApiKeyKeys PESSOAL_TRANSF_API = new ApiKeyKeys(301, "ApiService.ApiKeyPessoal - API key da transferencia de pessoal entre instalacoes (enviada por ApiService e validada no TransfPessoalModule)");
        public static readonly ApiKeyKeys PESSOAL_SIOEMODULE_API = new ApiKeyKeys(302, "SIOEModule (PESSOAL) - API key de entrada e de saida do modulo SIOE");
        public static readonly ApiKeyKeys PESSOAL_DIRETOR_DASHBOARD_API = new ApiKeyKeys(303, "DashboardUserIdentity (PESSOAL) - API key do Dashboard da app do Diretor");
        public static readonly ApiKeyKeys PESSOAL_DIRETOR_FALTASDESPACHAR_API = new ApiKeyKeys(304, "FaltasDespacharUserIdentity (PESSOAL) - API key de Despachar faltas da app do Diretor");
        public static readonly ApiKeyKeys PESSOAL_DIRETOR_FALTASREGISTAR_API = new ApiKeyKeys(305, "FaltasRegistarUserIdentity (PESSOAL) - API key de Registar faltas da app do Diretor");
        public static readonly ApiKeyKeys PESSOAL_DIRETOR_NOTIFICACOES_API = new ApiKeyKeys(306, "NotificacoesUserIdentity (PESSOAL) - API key das Notificacoes da app do Diretor");
        public static readonly ApiKeyKeys PESSOAL_REQFUNDOS_API = new ApiKeyKeys(307, "ReqFundosInfoModule (PESSOAL) - API key do endpoint api/reqfundos/inforf");
        public static readonly ApiKeyKeys PESSOAL_MUNICIPIOS_API = new ApiKeyKeys(308, "InfoPessoalMunicipModule (PESSOAL) - API key dos endpoints pessoalBase/pessoalAusencia dos municipios");
        /// <summary>
        /// 309 keeps a token in an API-key slot; the store handles every entry alike, so any string
        /// credential can be kept here.
        /// </summary>
        public static readonly ApiKeyKeys PESSOAL_UNICARD_TOKEN = new ApiKeyKeys(309, "UnicardRestService (SIGE) - token do header Token da API Unicard (controlo de acessos)");

        // --- InovarConsulta (login via SSO EduConnect) ---
        public static readonly ApiKeyKeys CONSULTA_SSO_EDUCONNECT_SECRET = new ApiKeyKeys(400, "InovarConsulta SSO (EduConnectClientProxy) - client_secret da plataforma na EduConnect/SIGA");
        /// <summary>
        /// 400-401 close the catalogue; 401 is the highest id in use.
        /// </summary>
        public static readonly ApiKeyKeys CONSULTA_SSO_SIGE_API = new ApiKeyKeys(401, "InovarConsulta SSigi9Auth - ApiKey enviada ao SIGE nos endpoints SSO/Login e SSO/Logout");

        /// <summary>
        /// Id is the only value that links a field to stored data, and it is the dictionary key
        /// that Service.GetApiKey looks up.
        /// </summary>
        public int Id { get; }
        /// <summary>
        /// Service never reads Descricao, and ApiKey has no field for it, so editing the text
        /// changes nothing at run time.
        /// </summary>
        public string Descricao { get; }
        /// <summary>
        /// With the constructor private, no instances can be made outside this class, so the static
        /// fields above are the full set of known ids.
        /// </summary>
        private ApiKeyKeys(int id, string descricao)
        {
            Id = id;
            Descricao = descricao;
        }
    }
}
