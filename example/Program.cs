/*
 * Builds a throwaway database in the temp folder, registers the module on it, then drives the
 * junket controllers. Each add's result feeds the next call through Values.First().Id, so the
 * representative is added before the junket, and the junket before it is read back.
 */
using System;
using System.IO;
using System.Linq;
using Bralavia.Business.Junkets.Adapters;
using Bralavia.Business.Junkets.Interfaces.Controllers;
using Bralavia.Business.Junkets.Interfaces.Dtos.Junkets.In;
using Bralavia.Business.Junkets.Interfaces.Dtos.JunketsRepresentatives.In;

// A fresh database file, the module registered on it, and one junket with its representative and
// two commissions added and read back through JunketsControllersManager.
string file = Path.Combine(Path.GetTempPath(), "junkets-example.db");
// File.Delete does nothing when the file is missing, so the first run and later runs both start
// with no file.
File.Delete(file);
string connectionString = "Data Source=" + file;
JunketsModule.CreateDatabase(connectionString);
JunketsModule.Register(connectionString);

// One timestamp is the Creation and Update of every record, and its Date part starts the seven-day
// span.
DateTime now = DateTime.Now;
var representative = JunketsControllersManager.JunketsRepresentativesController.AddJunketsRepresentatives.Execute(
    new AddJunketsRepresentativesInDto { Code = "100", Name = "Grand Tours", Status = true, Internal = false, Creation = now, Update = now });

var added = JunketsControllersManager.JunketsController.AddJunketData.Execute(new AddJunketDataInDto
{
    RepresentativeId = representative.Values.First().Id,
    Code = "J-2026-12",
    Name = "December week",
    Comment = "Example junket",
    DateFrom = now.Date,
    DateTo = now.Date.AddDays(7),
    Creation = now,
    Update = now,
    Commissions = new[]
    {
        new AddJunketDataCommissionInDto { Type = 0, FixedValue = 50m, DateFrom = now.Date, DateTo = now.Date.AddDays(7), Creation = now, Update = now },
        new AddJunketDataCommissionInDto { Type = 1, FixedValue = 10m, VariableValue = 2.5m, DateFrom = now.Date, DateTo = now.Date.AddDays(7), Creation = now, Update = now },
    },
});
Console.WriteLine($"AddJunketData: success {added.Success}, status {added.StatusCode}");

// First() throws when Values is empty, as after a failed add, so the run stops here.
var data = JunketsControllersManager.JunketsController.GetJunketData.Execute(new GetJunketDataInDto { JunketId = added.Values.First().Id });
var junket = data.Values.First();
// These values come from the read, not from the input DTOs, so they show what was stored.
Console.WriteLine($"Junket {junket.Id}: {junket.Code} '{junket.Name}' from {junket.DateFrom:yyyy-MM-dd} to {junket.DateTo:yyyy-MM-dd}");
Console.WriteLine($"Representative {junket.Representative.Id}: {junket.Representative.Code} '{junket.Representative.Name}'");
foreach (var commission in junket.Commissions)
{
    Console.WriteLine($"Commission {commission.Id}: type {commission.Type}, fixed {commission.FixedValue}, variable {commission.VariableValue}");
}
