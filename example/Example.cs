/*
 * Turns on the report-design switch, builds the host, prints each feature's localized group, name
 * and default value, then the not-found message for the report named by the first argument.
 */
#:project ../src/Ixtetor.Galralin.Reporting.Domain.Shared.csproj
using Ixtetor.Galralin;
using Ixtetor.Galralin.GlobalFeatures;
using Ixtetor.Galralin.Reporting;
using Ixtetor.Galralin.Reporting.Reports;

// This has to come before the host, since the host's constructor defines the features.
GlobalFeatureManager.Instance.Modules.Reporting(r => r.ReportDesign.Enable());
var application = new GalralinApplication(typeof(GalralinReportingDomainSharedModule));
foreach (var group in application.FeatureGroups)
{
    foreach (var feature in group.Features)
    {
        Console.WriteLine($"{application.Localize(group.DisplayName)} / {application.Localize(feature.DisplayName)}: {feature.DefaultValue}");
    }
}

Console.WriteLine(application.GetErrorMessage(new ReportNotFoundException(args[0])));
