/*
 * Defines the reporting feature group and, only while the ReportDesign global feature is enabled,
 * a toggle feature that turns report design on or off. The toggle defaults to "true" and is
 * visible to clients and available to the host. Display names and descriptions are localization
 * keys looked up in the reporting resource through L.
 */
using Ixtetor.Galralin.Features;
using Ixtetor.Galralin.GlobalFeatures;
using Ixtetor.Galralin.Localization;
using Ixtetor.Galralin.Reporting.GlobalFeatures;
using Ixtetor.Galralin.Reporting.Localization;
using Ixtetor.Galralin.Validation.StringValues;

namespace Ixtetor.Galralin.Reporting.Features;

public class ReportingFeatureDefinitionProvider : FeatureDefinitionProvider
{
    public override void Define(IFeatureDefinitionContext context)
    {
        FeatureGroupDefinition reportingGroup = context.AddGroup(ReportingFeatures.GroupName, L("Feature:ReportingGroup"));

        if (GlobalFeatureManager.Instance.IsEnabled<ReportDesignFeature>())
        {
            reportingGroup.AddFeature(
                ReportingFeatures.ReportDesignEnable,
                defaultValue: "true",
                displayName: L("Feature:ReportDesignEnable"),
                description: L("Feature:ReportDesignEnableDescription"),
                valueType: new ToggleStringValueType(),
                isVisibleToClients: true,
                isAvailableToHost: true
            );
        }
    }

    /// <summary>
    /// Wraps a key as a localizable string bound to GalralinReportingResource.
    /// </summary>
    private static LocalizableString L(string name)
    {
        return LocalizableString.Create<GalralinReportingResource>(name);
    }
}
