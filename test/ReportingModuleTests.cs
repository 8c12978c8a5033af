/*
 * Tests the reporting module through a fresh host per call: its texts, the not-found error
 * message, and that the report-design feature is defined only once the global switch is on.
 */
using Ixtetor.Galralin.GlobalFeatures;
using Ixtetor.Galralin.Localization;
using Ixtetor.Galralin.Reporting.Features;
using Ixtetor.Galralin.Reporting.GlobalFeatures;
using Ixtetor.Galralin.Reporting.Localization;
using Ixtetor.Galralin.Reporting.Reports;
using Xunit;

namespace Ixtetor.Galralin.Reporting;

public class ReportingModuleTests
{
    private static GalralinApplication Host() => new(typeof(GalralinReportingDomainSharedModule));

    private static string L(string name) => Host().Localize(LocalizableString.Create<GalralinReportingResource>(name));

    [Fact]
    public void Texts_come_from_the_module_and_its_validation_base()
    {
        Assert.Equal("Reporting", L("Feature:ReportingGroup"));
        Assert.Equal("This field is required.", L("ThisFieldIsRequired"));
    }

    [Fact]
    public void Missing_report_message_names_the_report() =>
        Assert.Equal("Report 'Sales' was not found.", Host().GetErrorMessage(new ReportNotFoundException("Sales")));

    [Fact]
    public void Report_design_feature_is_defined_only_when_the_switch_is_on()
    {
        Assert.False(GlobalFeatureManager.Instance.IsEnabled<ReportDesignFeature>());
        Assert.Empty(Assert.Single(Host().FeatureGroups, g => g.Name == ReportingFeatures.GroupName).Features);

        // Enable adds the name to the process-wide singleton's set, which has no removal, so the
        // earlier false check holds only if nothing else in the process has enabled the switch.
        GlobalFeatureManager.Instance.Modules.Reporting(r => r.ReportDesign.Enable());

        Assert.True(GlobalFeatureManager.Instance.IsEnabled<ReportDesignFeature>());
        // A new host is needed because feature providers run only when a host is constructed.
        var feature = Assert.Single(Assert.Single(Host().FeatureGroups).Features);
        Assert.Equal((ReportingFeatures.ReportDesignEnable, "true"), (feature.Name, feature.DefaultValue));
    }
}
