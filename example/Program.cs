/*
 * Checks the user name and password given as the first two arguments and exits with code 1 when
 * they are rejected. Otherwise it prints the companies, the SAT catalogue, and the QB and grouped
 * accounts of the RFC in the third argument, then the month and year periods, and exits with 0.
 */
using System;
using Model.Concrete;
using Model.Entities;

// dotnet run --project example -- USER PASSWORD RFC, on the database that MODEL_CONNECTION names.
if (!new SqlUsuarioRepository().isValid(new Usuario { UserName = args[0], Password = args[1] }))
{
    Console.WriteLine("Usuario o contraseña incorrectos");
    return 1;
}
string rfc = args[2];
foreach (Empresa empresa in new SqlEmpresaRepository().getEmpresas())
    Console.WriteLine("Empresa " + empresa.Rfc + " " + empresa.Nombre);
foreach (SATAccount cuenta in new SqlSATAccountRepository().getAccounts())
    Console.WriteLine("SAT " + cuenta.AccountSat + " " + cuenta.Nombre);
SqlQBAccountRepository qbAccounts = new SqlQBAccountRepository();
foreach (QBAccount cuenta in qbAccounts.getAccounts(rfc))
    Console.WriteLine("QB " + cuenta.ListId + " " + cuenta.Nombre);
foreach (CuentaAgrupada cuenta in new SqlCuentaAgrupadaRepository().getCuentas(rfc))
    Console.WriteLine("Agrupada " + cuenta.AccountSat + " " + qbAccounts.getAccountBy(cuenta)?.Nombre);
foreach (PeriodoMonth mes in new SqlPeriodoMonthRepository().getAll())
    Console.WriteLine("Mes " + mes.Numero + " " + mes.Nombre);
foreach (PeriodoYear year in new SqlPeriodoYearRepository().getAll())
    Console.WriteLine("Año " + year.Year);
return 0;
