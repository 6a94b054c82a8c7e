/*
 * Usage: Example <sqlite file> [defaults.json] [new SMTP password]
 * Loads the catalogue from the SQLite file (adding the defaults whose ids are missing), prints the
 * SMTP login and the Stripe API key, and, given a third argument, saves it as the SMTP password.
 */
using galnevex.Services.CredentialManager;
using System;
using System.IO;

if (args.Length == 0)
{
    Console.WriteLine("usage: Example <sqlite file> [defaults.json] [new SMTP password]");
    return 1;
}

var defaults = args.Length > 1 && args[1] != "" ? File.ReadAllText(args[1]) : null;
Service.Configure("Data Source=" + args[0], defaults);
Service.Load();

var smtp = Service.GetLogin(LoginKeys.SMTP.Id);
Console.WriteLine(smtp == null
    ? "SMTP: no login stored"
    : $"SMTP: {smtp.Username} / {smtp.Password} at {smtp.Url}");
var stripe = Service.GetApiKey(ApiKeyKeys.STRIPE.Id);
Console.WriteLine(stripe == null
    ? "Stripe: no API key stored"
    : $"Stripe: key {stripe.Key}, secret {stripe.Secret}");

if (args.Length > 2)
{
    if (smtp == null)
    {
        Console.WriteLine("No SMTP login to set a password on.");
        return 1;
    }
    smtp.Password = args[2];
    Service.SaveData();
    Console.WriteLine("SMTP password saved.");
}
return 0;
